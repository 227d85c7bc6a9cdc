using System;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.CodeDom;
using System.Reflection;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.ModelLayer.Bds;
using System.IO;

namespace Eco.ModelLayer.Debug
{
    public class CodeDomTests
    {
        /// <summary>
        /// File extension without a leading dot, appended after a dot to every created file name;
        /// only the exact value cs selects C# region syntax in GetRegionDirective, and TestFile
        /// produces source only for cs or pas.
        /// </summary>
        string ext;
        /// <summary>
        /// Number read from the attribute of the test now running; RunTests sets it before each
        /// invocation and Error reads it to decide whether and how to tag a failure line.
        /// </summary>
        int currentRaid;
        /// <summary>
        /// Names that InitializeFile gives to the generated class and its members; the tests look
        /// these members up again by the same names after each round trip, so the two sides must
        /// stay in step.
        /// </summary>
        private string OriginalClassName = "OriginalClass";
        private string OriginalFieldName = "OriginalField";
        private string OriginalMethodName = "OriginalMethod";
        private string OriginalPropName = "OriginalProperty";
        /// <summary>
        /// Shared result log: tests add failure lines through Error, and RunTests compares the
        /// count before and after each test to decide whether to add a Passed line.
        /// </summary>
        private StringCollection messages = new StringCollection();
        /// <summary>
        /// Most recently created test file; each test assigns it right after creating its file, and
        /// Error calls Show on it so the failing source is brought forward.
        /// </summary>
        private IIdeFile lastModule = null;

        public CodeDomTests(string ext)
        {
            this.ext = ext;
        }

        /// <summary>
        /// Returns a region start or end marker as a verbatim snippet member, so it sits among a
        /// type's members in the order given instead of being modelled; ext cs gives #region test
        /// or #endregion, and any other extension gives {$REGION test} or {$ENDREGION}.
        /// </summary>
        CodeSnippetTypeMember GetRegionDirective(bool start)
        {
            string token;
            if (ext == "cs")
            {
                if (start)
                    token = "#region test";
                else
                    token = "#endregion";

            }
            else
            {
                if (start)
                    token = "{$REGION test}";
                else
                    token = "{$ENDREGION}";
            }
            return new CodeSnippetTypeMember(token);

        }

        /// <summary>
        /// Creates a new file in the active project, shows it, and writes a fixed model into it:
        /// one class with three imports, three base types, a constructor, a custom attribute, a
        /// field, a property and a method. Most tests start from this shape and index into it, so
        /// reordering or removing parts here changes what they find. It returns the provider after
        /// one WriteCodeDom, so callers start from the written state.
        /// </summary>
        IDomProvider InitializeFile(string filename)
        {
            // Resolves the IDE service through the integration's service lookup; the cast throws
            // if the service returned is of another type, which RunTests reports as an internal
            // error.
            IIdeService IIdeService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject IIdeProject = IIdeService.GetActiveProject();
            IIdeFile file = NewSourceUtils.AddNewSourceFileWithDefaultContents(IIdeProject, filename + "." + ext, "OriginalNameSpace.a.b");
            lastModule = file;
            lastModule.Show();

            IDomProvider provider = file.GetCodeDomProvider();
            CodeCompileUnit codeDom = provider.GetCodeDom();

            CodeNamespace codeNameSpace = null;
            // The default contents may already hold a namespace; it is reused after clearing its
            // types, imports and comments so the model starts from a known state, otherwise a new
            // namespace with the same name is added.
            if (codeDom.Namespaces.Count > 0)
            {
                codeNameSpace = codeDom.Namespaces[0];
                codeNameSpace.Types.Clear();
                codeNameSpace.Imports.Clear();
                codeNameSpace.Comments.Clear();
            }
            else
            {
                codeNameSpace = new CodeNamespace("OriginalNameSpace.a.b");
                codeDom.Namespaces.Add(codeNameSpace);
            }

            // Three imports are added so tests that rename the namespace also carry a non-trivial
            // import list through the round trip.
            CodeNamespaceImport import1 = new CodeNamespaceImport("imported.namespace1");
            CodeNamespaceImport import2 = new CodeNamespaceImport("imported.namespace2");
            CodeNamespaceImport import3 = new CodeNamespaceImport("imported.namespace3");
            codeNameSpace.Imports.Add(import1);
            codeNameSpace.Imports.Add(import2);
            codeNameSpace.Imports.Add(import3);

            CodeTypeDeclaration codeType = new CodeTypeDeclaration(OriginalClassName);
            codeNameSpace.Types.Add(codeType);

            // Three base types are given by name only and never resolved, so the generated class
            // does not need to compile.
            CodeTypeReference baseType1 = new CodeTypeReference("OriginalBaseType1");
            CodeTypeReference baseType2 = new CodeTypeReference("OriginalBaseType2");
            CodeTypeReference baseType3 = new CodeTypeReference("OriginalBaseType3");
            codeType.BaseTypes.Add(baseType1);
            codeType.BaseTypes.Add(baseType2);
            codeType.BaseTypes.Add(baseType3);

            codeType.IsClass = true;

            // The constructor assigns this.OriginalField = 4 and passes base arguments 5 and 6;
            // ChangeBaseConstructorArgs depends on exactly these two base arguments being present.
            CodeConstructor constructor = new CodeConstructor();
            constructor.Statements.Add(
                new CodeAssignStatement(
                    new CodePropertyReferenceExpression(
                        new CodeThisReferenceExpression(), OriginalFieldName),
                        new CodePrimitiveExpression(4)));
            constructor.BaseConstructorArgs.Add(
                    new CodePrimitiveExpression(5));
            constructor.BaseConstructorArgs.Add(
                    new CodePrimitiveExpression(6));

            codeType.Members.Add(constructor);

            // Builds MyAttribute(0, NamedArg2 = 0): argument 0 is positional and argument 1 is
            // named, which ChangeCustomAttrArguments addresses by index.
            CodeAttributeDeclaration attr = new CodeAttributeDeclaration("MyAttribute");
            CodeAttributeArgument arg = new CodeAttributeArgument(new CodePrimitiveExpression(0));
            attr.Arguments.Add(arg);
            arg = new CodeAttributeArgument("NamedArg2", new CodePrimitiveExpression(0));
            attr.Arguments.Add(arg);
            codeType.CustomAttributes.Add(attr);

            // Field typed by the plain name string with an initial value; it is the target of
            // RenameField and of the assignments in the property setter and the method body.
            CodeMemberField field = new CodeMemberField("string", OriginalFieldName);
            codeType.Members.Add(field);
            field.InitExpression = new CodePrimitiveExpression("OriginalInitExpr");

            // The property getter returns the integer literal 0 and the setter assigns "abc" to
            // this.OriginalField through field.Name, so renaming the field changes neither body.
            CodeMemberProperty prop = new CodeMemberProperty();
            prop.Name = OriginalPropName;
            prop.Type = new CodeTypeReference("string");

            CodeMethodReturnStatement stmt = new CodeMethodReturnStatement(new CodePrimitiveExpression(0));
            prop.GetStatements.Add(stmt);

            // Set method
            CodeExpression left = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), field.Name);
            CodeExpression right = new CodePrimitiveExpression("abc");
            CodeStatement assign = new CodeAssignStatement(left, right);
            prop.SetStatements.Add(assign);

            codeType.Members.Add(prop);
            field.InitExpression = new CodePrimitiveExpression("OriginalInitExpr");

            // The method is added to the type before its parameters and body are filled in; the
            // type holds the same object, so the later additions still appear when the DOM is
            // written.
            CodeMemberMethod memberFunc = new CodeMemberMethod();
            memberFunc.Name = OriginalMethodName;
            codeType.Members.Add(memberFunc);

            // Add parameters
            CodeParameterDeclarationExpression param1 = new CodeParameterDeclarationExpression(typeof(string), "param1");
            CodeParameterDeclarationExpression param2 = new CodeParameterDeclarationExpression(typeof(System.Int32), "param2");
            CodeParameterDeclarationExpression param3 = new CodeParameterDeclarationExpression(typeof(System.Double), "param3");
            memberFunc.Parameters.Add(param1);
            memberFunc.Parameters.Add(param2);
            memberFunc.Parameters.Add(param3);

            // Add statement
            left = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), field.Name);
            right = new CodePrimitiveExpression("abc");
            assign = new CodeAssignStatement(left, right);
            memberFunc.Statements.Add(assign);

            // Writes the finished model once so each test begins its own edit from source that the
            // provider has already produced.
            provider.WriteCodeDom();

            return provider;
        }


        /// <summary>
        /// Runs every public method of this class that directly carries attributeType, one at a
        /// time, then shows all collected lines in one message box and saves the test
        /// configuration. Each test's exception is caught and logged, so a throwing test does not
        /// stop the remaining tests.
        /// </summary>
        void RunTests(Type attributeType)
        {
            // Clear messages
            messages.Clear();

            // Run all test functions
            MethodInfo[] mis = GetType().GetMethods();
            // The configuration is loaded once per run; every discovered test is registered with
            // AddTest, ShouldRun then decides whether it executes, and Save at the end stores the
            // result.
            TestConfiguration config = TestConfiguration.Load(string.Empty);

            foreach (MethodInfo mi in mis)
            {
                try
                {
                    // The false argument limits the lookup to attributes declared on the method
                    // itself; a method with both a C# and a Delphi attribute is picked up by each
                    // matching run.
                    object[] attributes = mi.GetCustomAttributes(attributeType, false);
                    if (attributes.Length > 0)
                    {
                        // Message count before the test; if the test calls Error, the count grows
                        // and no Passed line is added.
                        int count = messages.Count;
                        // If the first attribute is not an AbstractAttribute, the cast yields null
                        // and the RAID read throws, which lands in the catch below as an internal
                        // error for that method.
                        currentRaid = (attributes[0] as AbstractAttribute).RAID;
                        config.AddTest(currentRaid, true);
                        if (!config.ShouldRun(currentRaid))
                            continue;
                        // The test receives its own method name, which it uses both as the file
                        // name and as the test label in its messages; for example RenameField
                        // creates RenameField.cs when ext is cs.
                        mi.Invoke(this, new Object[] { mi.Name });

                        // check that no new error messages were seen
                        if (count == messages.Count)
                        {
                            // Builds a line such as "Passed (222953): RenameField"; the number in
                            // parentheses is left out when currentRaid is -1.
                            string msg = "Passed";
                            if (currentRaid != -1)
                                msg += " (" + currentRaid.ToString() + ")";
                            msg += ": " + mi.Name;
                            messages.Add(msg);
                        }

                    }
                }
                catch (Exception e)
                {
                    // Exceptions thrown inside an invoked method arrive wrapped by reflection, so
                    // the inner exception is unwrapped to report the test's own failure.
                    if (e.InnerException != null)
                        e = e.InnerException;

                    string msg = e.ToString() + "\n" + e.StackTrace;
                    Error("INTERNAL ERROR " + mi.Name, msg);
                }
            }

            // Lines are joined with "\n\r" into one string for a single message box; nothing is
            // shown when no test ran and none failed.
            if (messages.Count > 0)
            {
                string s = "";
                foreach (String i in messages)
                    s = s + i + "\n\r";

                MessageBox.Show(s);
            }
            config.Save();
        }


        public void RunWorkingCSharpTests()
        {
            RunTests(typeof(WorkingCSharpTestAttribute));
        }

        public void RunWorkingDelphiTests()
        {
            RunTests(typeof(WorkingDelphiTestAttribute));
        }

        public void RunDelphiTests()
        {
            RunTests(typeof(DelphiTestAttribute));
        }

        public void RunCSharpTests()
        {
            RunTests(typeof(CSharpTestAttribute));
        }

        public void RunIgnoredTests()
        {
            RunTests(typeof(IgnoreAttribute));
        }

        /// <summary>
        /// Records a failure line such as "Failed (222954) - RenameNameSpace: unable to rename
        /// namespace". Whether the parenthesised part is added depends on currentRaid, while the
        /// number printed is the raid argument, so a test can pass -1 to print that value in place
        /// of the attribute number. It then shows lastModule.
        /// </summary>
        void Error(string test, string msg, int raid)
        {
            string error = "Failed";
            if (currentRaid != -1)
                error += " (" + raid.ToString() + ")";
            error += " - " + test + ": " + msg;
            messages.Add(error);

            lastModule.Show();
        }

        /// <summary>
        /// Short form used by most tests; it tags the failure with the number of the test currently
        /// running.
        /// </summary>
        void Error(string test, string msg)
        {
            Error(test, msg, currentRaid);
        }

        /// <summary>
        /// Looks only in the first namespace of the unit and returns the first type with the given
        /// name, or null when none matches.
        /// </summary>
        CodeTypeDeclaration FindClass(CodeCompileUnit codeDom, string name)
        {
            foreach (CodeTypeDeclaration decl in codeDom.Namespaces[0].Types)
                if (decl.Name == name)
                    return decl;
            return null;
        }

        /// <summary>
        /// Returns the first constructor among the type's members, or null if the type has none; in
        /// the InitializeFile model there is exactly one.
        /// </summary>
        CodeConstructor FindConstructor(CodeTypeDeclaration decl)
        {
            foreach (CodeTypeMember mi in decl.Members)
                if (mi is CodeConstructor)
                    return mi as CodeConstructor;

            return null;
        }

        /// <summary>
        /// Returns the first member with the given name, or null. Nested types and constructors are
        /// members too; System.CodeDom names every CodeConstructor .ctor, which
        /// ChangeCustomAttrArguments3 uses to find one.
        /// </summary>
        CodeTypeMember FindMember(CodeTypeDeclaration decl, string name)
        {
            foreach (CodeTypeMember mi in decl.Members)
            {
                if (mi.Name == name)
                    return mi;
            }

            return null;
        }


        /// <summary>
        /// Renames the namespace and checks that the new name comes back and that OriginalClass
        /// survives inside it; losing the class is reported with -1 as the printed number.
        /// </summary>
        [WorkingCSharpTest(RAID = 222954)]
        public void RenameNameSpace(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];

            // Only the name changes; the class, imports and other contents stay attached to the
            // same namespace object.
            codeNameSpace.Name = "NewNameSpace.a.b";

            // After each write the DOM is fetched again so the checks look at what the provider
            // returns after writing, not at the objects edited above.
            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeNameSpace = codeDom.Namespaces[0];
            if (codeNameSpace.Name != "NewNameSpace.a.b")
                Error(name, "unable to rename namespace");

            CodeTypeDeclaration codeType = FindClass(codeDom, "OriginalClass");
            if (codeType == null)
                Error(name, "Lost class when renamed namespace", -1);
        }

        /// <summary>
        /// Renames OriginalClass to NewClass and passes if a type named NewClass is found after the
        /// round trip.
        /// </summary>
        [WorkingDelphiTest]
        [WorkingCSharpTest]
        public void RenameNameClass(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, "OriginalClass");
            codeType.Name = "NewClass";

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "NewClass");
            if (codeType == null)
                Error(name, "unable to rename class");
        }

        /// <summary>
        /// Renames the field from OriginalField to NewField and checks that a member with the new
        /// name exists; references to the field in the constructor, setter and method are not
        /// changed or checked.
        /// </summary>
        [WorkingCSharpTest(RAID = 222953)]
        [WorkingDelphiTest(RAID = 223430)]
        public void RenameField(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            CodeTypeMember mem = FindMember(codeType, OriginalFieldName);

            string NewFieldName = "NewField";
            mem.Name = NewFieldName;

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            mem = FindMember(codeType, NewFieldName);
            if (mem == null)
                Error(name, "unable to rename field");
        }

        /// <summary>
        /// Adds a nested struct marked with MemberAttributes.New and checks that the New flag
        /// survives. If the struct itself is missing after the round trip, nested is null and the
        /// attribute check throws, which RunTests reports as an internal error.
        /// </summary>
        [CSharpTest(RAID = 225465)]
        public void NestedTypeAttributes(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            // Create a struct
            CodeTypeDeclaration nested = new CodeTypeDeclaration("teststruct");
            nested.IsStruct = true;
            nested.Attributes = MemberAttributes.New;
            codeType.Members.Add(nested);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            if (codeType == null)
            {
                Error(name, "generated code is broken, can't find class");
                return;
            }
            nested = FindMember(codeType, "teststruct") as CodeTypeDeclaration;
            if ((nested.Attributes & MemberAttributes.New) == 0)
                Error(name, "unable to set MemberAttributes on a nested struct");
        }

        /// <summary>
        /// Changes the property's type from string to NewType, comparing by
        /// CodeTypeReference.BaseType on both sides.
        /// </summary>
        [WorkingDelphiTest(RAID = 223310)]
        [WorkingCSharpTest(RAID = 222955)]
        public void RetypeProperty(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);
            
            CodeTypeMember mem = FindMember(codeType, OriginalPropName);
            CodeMemberProperty prop = mem as CodeMemberProperty;
            string NewTypeName = "NewType";
            // Checks first that the property is not already NewType, so a later match comes from
            // the edit and not from the starting model.
            if (prop.Type.BaseType == NewTypeName)
                Error(name, "unexpected type of property");
            prop.Type = new CodeTypeReference(NewTypeName);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            prop = FindMember(codeType, OriginalPropName) as CodeMemberProperty;
           if (prop.Type.BaseType != NewTypeName)
                Error(name, "unable to retype property");
        }

        /// <summary>
        /// Adds a constant with no initializer as raw snippet text and expects the provider to read
        /// it back as a CodeMemberField; this test runs only through RunIgnoredTests.
        /// </summary>
        [Ignore]
        public void MissingInitExpr(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            // Add field
            CodeSnippetTypeMember field = new CodeSnippetTypeMember(@"private const string testfield;");
            codeType.Members.Add(field);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
			CodeMemberField memberToCheck = FindMember(codeType, "testfield") as CodeMemberField;

            if (memberToCheck == null)
                Error(name, "unable to find a constant without initializer");
        }

        /// <summary>
        /// Replaces the getter body with the single statement this.efg = "ghi", empties the setter
        /// and sets HasSet to false, then checks both bodies after the round trip.
        /// </summary>
        [WorkingDelphiTest(RAID = 222956)]
        [WorkingCSharpTest(RAID = 222956)]
        public void ChangeGetSetBody(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            // Find prop
            CodeMemberProperty mem = FindMember(codeType, OriginalPropName) as CodeMemberProperty;
            mem.GetStatements.Clear();

            CodeExpression left = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "efg");
            CodeExpression right = new CodePrimitiveExpression("ghi");
            CodeStatement assign = new CodeAssignStatement(left, right);
            mem.GetStatements.Add(assign);
            mem.SetStatements.Clear();
            mem.HasGet = true;
            mem.HasSet = false;

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            mem = FindMember(codeType, OriginalPropName) as CodeMemberProperty;
            
            // Indexing statement 0 throws if the getter came back empty, which RunTests reports as
            // an internal error.
            if (!(mem.GetStatements[0] is CodeAssignStatement))
                Error(name, "unable to change body of get");
            if (mem.SetStatements.Count != 0)
                Error(name, "unable to clear body of Set");
        }

        /// <summary>
        /// Replaces positional argument 0 of MyAttribute with the literal 1 and renames argument 1
        /// from NamedArg2 to NewName, then checks both by index.
        /// </summary>
        [WorkingDelphiTest(RAID = 222425)]
        [WorkingCSharpTest(RAID = 222425)]
        public void ChangeCustomAttrArguments(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);
            codeType.CustomAttributes[0].Arguments[0] = new CodeAttributeArgument(new CodePrimitiveExpression(1));
            codeType.CustomAttributes[0].Arguments[1].Name = "NewName";

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);

            // Equals on the boxed value is true only if the provider reads the literal back as an
            // Int32 equal to 1; a value of another numeric type fails this check.
            if (!((codeType.CustomAttributes[0].Arguments[0].Value as CodePrimitiveExpression).Value.Equals(1)))
                Error(name, "unable to change argument of a customAttribute");
            if (codeType.CustomAttributes[0].Arguments[1].Name != "NewName")
                Error(name, "unable to change name of an argument of a customAttribute");
        }

        /// <summary>
        /// Builds a new class and method that both carry UmlElement and writes them. It then
        /// inserts a field at the top of the class, adds an id argument holding a new GUID string
        /// to both attributes, and drops Final from the method. It verifies that the method body
        /// still has its one statement and that the method attribute's first argument is id with
        /// the first GUID; the class attribute's GUID is not checked.
        /// </summary>
        [WorkingCSharpTest(RAID = -1)]
        public void ChangeCustomAttrArguments2(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = new CodeTypeDeclaration("MyNewClass");
            codeType.CustomAttributes.Add(new CodeAttributeDeclaration("UmlElement"));
            codeDom.Namespaces[0].Types.Add(codeType);

            CodeMemberMethod codeMethod = new CodeMemberMethod();
            codeMethod.Name = "MyMethod";
            codeMethod.ReturnType = new CodeTypeReference(typeof(void));
            codeMethod.Statements.Add(new CodeMethodReturnStatement());
            codeMethod.CustomAttributes.Add(new CodeAttributeDeclaration("UmlElement"));
            codeMethod.Attributes = MemberAttributes.Final | MemberAttributes.Public;
            codeType.Members.Add(codeMethod);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();

            codeType = FindClass(codeDom, "MyNewClass");
            codeMethod = FindMember(codeType, "MyMethod") as CodeMemberMethod;

            //insert lots of stuff...
            codeType.Members.Insert(0, new CodeMemberField(typeof(int), "field"));
            // Guid.NewGuid gives a different value each run, so the check compares against this
            // run's string and not against a fixed text.
            Guid guid1 = Guid.NewGuid();
            codeMethod.CustomAttributes[0].Arguments.Add(new CodeAttributeArgument("id", new CodePrimitiveExpression(guid1.ToString())));
            codeMethod.Attributes = MemberAttributes.Public;
            Guid guid = Guid.NewGuid();
            codeType.CustomAttributes[0].Arguments.Add(
                new CodeAttributeArgument("id", new CodePrimitiveExpression(guid.ToString())));

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();

            codeType = FindClass(codeDom, "MyNewClass");
            codeMethod = FindMember(codeType, "MyMethod") as CodeMemberMethod;

            CodeAttributeArgument arg = codeMethod.CustomAttributes[0].Arguments[0];
            
            // The method started with exactly one return statement; any other count means the
            // second write changed the body.
            if (codeMethod.Statements.Count != 1)
				Error(name, "lost contents of method body");
            if (arg.Name != "id")
                Error(name, "unable to add an argument of a customAttribute1");
            else
            {
                if (!(arg.Value is CodePrimitiveExpression))
                    Error(name, "unable to add an argument of a customAttribute2");
                else if (((arg.Value as CodePrimitiveExpression).Value.ToString() != guid1.ToString()))
                    Error(name, "unable to add an argument of a customAttribute3");
            }
        }

        /// <summary>
        /// Creates a module directly from TestFileCreator2's fixed ClassA source, which has no
        /// owner. The test rewrites the constructor and strips EcoAutoGenerated from every member,
        /// then checks that the _content field survived. Next it adds an attribute and a comment to
        /// the constructor and expects exactly one attribute back. Last it adds MyMethod with one
        /// attribute and expects exactly one back.
        /// </summary>
        [WorkingCSharpTest(RAID = 223651)]
        public void ChangeCustomAttrArguments3(string name)
        {

            // The module is created with the IDE module services and wrapped in IdeFileImpl so it
            // offers the same IIdeFile interface as files made by InitializeFile.
            IOTAModule newModule1 = ElreviaIDE.ModuleServices.CreateModule(
                new TestFileCreator2(null, name + "." + ext));
            IIdeFile newFile1 = new Eco.Ide.Bds.IdeFileImpl(newModule1);
            lastModule = newFile1;
            newFile1.Show();
            IDomProvider provider = newFile1.GetCodeDomProvider();
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, "ClassA");
            // The constructor body becomes this.eco_Content = content followed by a call
            // content.AssertLoopbackUnassigned(), and its base arguments are cleared; the Add
            // overload that takes an expression wraps the call in an expression statement.
            foreach (CodeTypeMember mem in codeType.Members)
            {
                if (mem is CodeConstructor)
                {
                    CodeConstructor c = mem as CodeConstructor;
                    c.Statements.Clear();
                    c.Statements.Add(
                        new CodeAssignStatement(
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"),
                            new CodeVariableReferenceExpression("content")));
                    c.Statements.Add(
                        new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("content"), "AssertLoopbackUnassigned"));
                    c.BaseConstructorArgs.Clear();
                }

                // The matching attribute is removed after the inner loop ends, because removing it
                // while enumerating the same collection would invalidate the enumerator; if a
                // member had several matches, only the last is removed.
                CodeAttributeDeclaration todelete = null;
                foreach (CodeAttributeDeclaration attr in mem.CustomAttributes)
                    if (attr.Name == "EcoAutoGenerated")
                        todelete = attr;
                if (todelete != null)
                    mem.CustomAttributes.Remove(todelete);
            }
            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "ClassA");
            // The original source declares the field as _content; this checks that rewriting the
            // constructor and removing attributes did not drop it.
            CodeMemberField cmf = FindMember(codeType, "_content") as CodeMemberField;
            if (cmf == null)
                Error(name, "Code is broken... The _content field is missing");

            // A missing constructor leaves ctor null and the next line throws, which RunTests
            // reports as an internal error.
            CodeConstructor ctor = FindMember(codeType, ".ctor") as CodeConstructor;
            ctor.CustomAttributes.Add(new CodeAttributeDeclaration("NewAttribute"));
            ctor.Statements.Add(new CodeCommentStatement("method body changed"));

            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "ClassA");
            ctor = FindMember(codeType, ".ctor") as CodeConstructor;
            // EcoAutoGenerated was removed before the first write, so after adding NewAttribute
            // the constructor should carry exactly one attribute; two would mean the removed one
            // came back.
            if (ctor.CustomAttributes.Count != 1)
                Error(name, "Wrong code generated, wrong number of CustomAttributes");

            CodeMemberMethod codeMethod = new CodeMemberMethod();
            codeMethod.Name = "MyMethod";
            codeMethod.ReturnType = new CodeTypeReference(typeof(void));
            codeMethod.Statements.Add(new CodeMethodReturnStatement());
            codeMethod.CustomAttributes.Add(new CodeAttributeDeclaration("UmlElement"));
            codeMethod.Attributes = MemberAttributes.Final | MemberAttributes.Public;
            codeType.Members.Add(codeMethod);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "ClassA");
            codeMethod = FindMember(codeType, "MyMethod") as CodeMemberMethod;
            if (codeMethod.CustomAttributes.Count != 1)
                Error(name, "Wrong code generated, wrong number of CustomAttributes");
        }

        /// <summary>
        /// ORs TypeAttributes.Abstract into the class's type attributes and checks that the bit is
        /// set after the round trip; other bits are kept as they were.
        /// </summary>
        [WorkingCSharpTest(RAID = 222958)]
        public void ChangeAbstractOnType(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            codeType.TypeAttributes = codeType.TypeAttributes | System.Reflection.TypeAttributes.Abstract;

            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);

            if ((codeType.TypeAttributes & System.Reflection.TypeAttributes.Abstract) != System.Reflection.TypeAttributes.Abstract)
                Error(name, "unable to change TypeAttributes of a type");
        }

        /// <summary>
        /// Starting from base arguments (5, 6), replaces argument 0 with "abc" and appends "def",
        /// so the expected result is ("abc", 6, "def").
        /// </summary>
        [WorkingCSharpTest(RAID = 222960)]
        public void ChangeBaseConstructorArgs(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            CodeConstructor ctor = FindConstructor(codeType);
            // Stops early if the provider did not read back the base arguments written by
            // InitializeFile, since the edits below index into them.
            if (ctor.BaseConstructorArgs.Count == 0)
            {
                Error(name, "BaseConstructorArgs is not populated");
                return;
            }
            ctor.BaseConstructorArgs[0] = new CodePrimitiveExpression("abc");
            ctor.BaseConstructorArgs.Add(new CodePrimitiveExpression("def"));

            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            ctor = FindConstructor(codeType);
            if (!((ctor.BaseConstructorArgs[0] as CodePrimitiveExpression).Value.Equals("abc")))
                Error(name, "unable to replace a BaseConstructorArg");
            // The count guard keeps the index 2 lookup from throwing when fewer than three
            // arguments come back; a missing third argument is reported as a failure instead.
            if (!(ctor.BaseConstructorArgs.Count >= 3 && (ctor.BaseConstructorArgs[2] as CodePrimitiveExpression).Value.Equals("def")))
                Error(name, "unable to add a BaseConstructorArg");
        }

        /// <summary>
        /// Adds TestClass with the member order region start, field, region end, field2, marked
        /// with the PreserveOrder user-data flag, and checks that field is still found after the
        /// round trip.
        /// </summary>
        [WorkingCSharpTest(RAID = -100)]
        public void InsertRegions(string name)
        {
            IDomProvider provider = InitializeFile(name);

            CodeCompileUnit codeDom = provider.GetCodeDom();


            CodeTypeDeclaration codeType = new CodeTypeDeclaration("TestClass");
            // UserData is a free-form dictionary on the CodeDom object; the flag is set here so
            // the provider can see it when it writes the type.
            codeType.UserData["PreserveOrder"] = true;
            codeType.Members.Add(GetRegionDirective(true));
            codeType.Members.Add(new CodeMemberField(typeof(string), "field"));
            codeType.Members.Add(GetRegionDirective(false));
            codeType.Members.Add(new CodeMemberField(typeof(string), "field2"));
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Add(codeType);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "TestClass");

            CodeMemberField memberToCheck = FindMember(codeType, "field") as CodeMemberField;
            if (memberToCheck == null)
                Error(name, "Something broken...");
        }

        /// <summary>
        /// Edits all four parameter operations in one pass: renames param1, appends an int
        /// parameter named newparam, makes param2 a ref parameter, and retypes param3 as NewType.
        /// Only the rename, the added parameter and the retype are checked afterwards.
        /// </summary>
        [WorkingDelphiTest(RAID = 222959)]
        [WorkingCSharpTest(RAID = 222959)]
        public void ChangeMethodParameters(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            CodeMemberMethod mem = FindMember(codeType, OriginalMethodName) as CodeMemberMethod;
            mem.Parameters[0].Name = "NewParameterName";

            CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression("int", "newparam");
            mem.Parameters.Add(param);
            // Taken after the add, so it is 4 for the InitializeFile model, and the new parameter
            // is expected at index 3.
            int ParamCount = mem.Parameters.Count;

            mem.Parameters[1].Direction = FieldDirection.Ref;
           
            mem.Parameters[2].Type = new CodeTypeReference("NewType");

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);
            mem = FindMember(codeType, OriginalMethodName) as CodeMemberMethod;

            if (mem.Parameters[0].Name != "NewParameterName")
                Error(name, "unable to rename parameters");

            if (mem.Parameters.Count != ParamCount)
                Error(name, "unable to add parameters");
            else if (mem.Parameters[ParamCount - 1].Name != "newparam")
                Error(name, "error when adding parameter");

            if (mem.Parameters[2].Type.BaseType != "NewType")
                Error(name, "unable to retype parameters");
        }

        /// <summary>
        /// Uses TestFileCreator so the file starts with only an empty namespace, then adds two
        /// classes and expects exactly two types back.
        /// </summary>
        [WorkingCSharpTest(RAID = 223110)]
        [WorkingDelphiTest(RAID = 223110)]
        public void AddStuffToEmptyNameSpace(string name)
        {
            // The owner is the active project, and the namespace name is passed to TestFile, which
            // writes it into the generated source.
            IOTAModule newModule1 = ElreviaIDE.ModuleServices.CreateModule(
                new TestFileCreator(ElreviaIDE.ModuleServices.ActiveProject, name + "." + ext, "OriginalNameSpace.a.b"));

            IIdeFile file = new Eco.Ide.Bds.IdeFileImpl(newModule1);
            lastModule = file;
            file.Show();
            IDomProvider provider = file.GetCodeDomProvider();
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            // If the generated source already yields types, the test reports a setup problem and
            // stops, since the count check below would be meaningless.
            if (codeNameSpace.Types.Count != 0)
            {
                Error(name, "Setup-problem, the namespace is not empty");
                return;
            }

            CodeTypeDeclaration codeType = new CodeTypeDeclaration("Class_1");
            codeType.IsClass = true;
            codeNameSpace.Types.Add(codeType);

            codeType = new CodeTypeDeclaration("Class_2");
            codeType.IsClass = true;
            codeNameSpace.Types.Add(codeType);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeNameSpace = codeDom.Namespaces[0];

            if (codeNameSpace.Types.Count != 2)
                Error(name, "Problems adding classes to an empty namespace");
        }

        /// <summary>
        /// Ends MyClass with a region close directive as its last member, adds MyClass2 after it,
        /// and checks that MyClass2 can still be found; a misplaced end marker would break the
        /// source after it.
        /// </summary>
        [WorkingCSharpTest(RAID = 222202)]
        [WorkingDelphiTest( RAID = 222202)]
        public void RegionsAtEndOfType(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];

            // Create a class
            CodeTypeDeclaration codeType = new CodeTypeDeclaration("MyClass");
            codeType.UserData["PreserveOrder"] = true;
            codeNameSpace.Types.Add(codeType);

            // Add region
            codeType.Members.Add(GetRegionDirective(true));

            // Add Property
            CodeMemberProperty codeProp = new CodeMemberProperty();
            codeProp.Name = "MyProp";
            codeProp.Type = new CodeTypeReference("string");
            codeProp.HasGet = true;
            codeType.Members.Add(codeProp);

            // Close region
            codeType.Members.Add(GetRegionDirective(false));

            // Add another type
            codeType = new CodeTypeDeclaration("MyClass2");
            codeNameSpace.Types.Add(codeType);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "MyClass2");
            if (codeType == null)
                Error(name, "endregion at end of class results in broken code");
        }

        /// <summary>
        /// Creates a file whose namespace is the test's own name, writes Outer with an empty nested
        /// type, then adds an int field named Attribute to the nested type in a second write and
        /// checks it is found.
        /// </summary>
        [WorkingCSharpTest(RAID = -1)]
        public void AddMemberToNestedType(string name)
        {
            IIdeService IIdeService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject IIdeProject = IIdeService.GetActiveProject();
            // Built without InitializeFile, so the file contains only what the default contents
            // and this test add.
            IIdeFile file = NewSourceUtils.AddNewSourceFileWithDefaultContents(IIdeProject, name + "." + ext, name);
            lastModule = file;
            file.Show();
            IDomProvider provider = file.GetCodeDomProvider();

            CodeCompileUnit codeDom = provider.GetCodeDom();

            CodeNamespace nameSpace = codeDom.Namespaces[0];
            CodeTypeDeclaration outer = new CodeTypeDeclaration("Outer");
            nameSpace.Types.Add(outer);
            CodeTypeDeclaration nested = new CodeTypeDeclaration("Nested");
            outer.Members.Add(nested);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();

            outer = FindClass(codeDom, "Outer");
            nested = FindMember(outer, "Nested") as CodeTypeDeclaration;

            // The member is a field whose name happens to be Attribute; it is looked up by that
            // name through Outer and then Nested.
            CodeTypeMember attr = new CodeMemberField(typeof(int), "Attribute");
            nested.Members.Add(attr);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            outer = FindClass(codeDom, "Outer");
            nested = FindMember(outer, "Nested") as CodeTypeDeclaration;
            attr = FindMember(nested, "Attribute");

            if (attr == null)
                Error(name, "nested member not found", -1);
        }

        /// <summary>
        /// Writes SubClass1, SuperClass and SubClass2, with both subclasses deriving from
        /// SuperClass, then removes SuperClass and SubClass1 in one write and checks that both are
        /// gone.
        /// </summary>
        [WorkingCSharpTest(RAID = -1)]
        public void DeleteType(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();

            CodeTypeDeclaration codeType = new CodeTypeDeclaration("SubClass1");
            CodeTypeDeclaration codeType2 = new CodeTypeDeclaration("SubClass2");
            CodeTypeDeclaration codeType3 = new CodeTypeDeclaration("SuperClass");

            codeType.BaseTypes.Add(new CodeTypeReference("SuperClass"));
            codeType2.BaseTypes.Add(new CodeTypeReference("SuperClass"));
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Add(codeType);
            codeNameSpace.Types.Add(codeType3);
            codeNameSpace.Types.Add(codeType2);
            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();

            codeType3 = FindClass(codeDom, "SuperClass");
            codeType = FindClass(codeDom, "SubClass1");

            codeNameSpace = codeDom.Namespaces[0];
            // Remove is given the objects found in the freshly read DOM, since objects from before
            // the write may not belong to this unit's collection.
            codeNameSpace.Types.Remove(codeType3);
            codeNameSpace.Types.Remove(codeType);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();

            codeType = FindClass(codeDom, "SubClass1");
            codeType2 = FindClass(codeDom, "SubClass2");
            codeType3 = FindClass(codeDom, "SuperClass");
            if (codeType != null)
                Error(name, "Unable to correctly delete subclass1");
            if (codeType3 != null)
                Error(name, "Unable to correctly delete superclass");
        }

        /// <summary>
        /// Adds SuperClass, SubClass1 and SubClass2 in three separate writes, then removes
        /// SubClass1 and SuperClass in two more writes. It checks that the two removed types are
        /// gone and that SubClass2, which still names the removed base, is still present.
        /// </summary>
        [WorkingCSharpTest(RAID = -1)]
        public void DeleteType2(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();

            CodeTypeDeclaration codeType = new CodeTypeDeclaration("SuperClass");
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Add(codeType);
            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType_ = new CodeTypeDeclaration("SubClass1");
            codeType_.BaseTypes.Add(new CodeTypeReference("SuperClass"));
            codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Add(codeType_);
            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            CodeTypeDeclaration codeType1 = new CodeTypeDeclaration("SubClass2");
            codeType1.BaseTypes.Add(new CodeTypeReference("SuperClass"));
            codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Add(codeType1);
            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType_ = FindClass(codeDom, "SubClass1");
            // Without SubClass1 the later removals and checks would test nothing, so the test
            // reports and stops.
            if (codeType_ == null)
            {
                Error(name, "can't find subclass1");
                return;
            }
            codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Remove(codeType_);

            provider.WriteCodeDom();

            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, "SuperClass");
            codeNameSpace = codeDom.Namespaces[0];
            codeNameSpace.Types.Remove(codeType);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();

            codeType_ = FindClass(codeDom, "SubClass1");
            codeType1 = FindClass(codeDom, "SubClass2");
            codeType = FindClass(codeDom, "SuperClass");
            if (codeType_ != null)
                Error(name, "Unable to correctly delete subclass1");
            if (codeType != null)
                Error(name, "Unable to correctly delete superclass");
            if (codeType1 == null)
                Error(name, "Subclass2 was accidentally removed");
        }

        /// <summary>
        /// Adds MyMethod with a comment and an if/else that returns one of two strings, writes it,
        /// appends two comment statements to the read-back method, and writes again. It adds a
        /// failure line on every run so the result has to be inspected by hand.
        /// </summary>
        [CSharpTest(RAID = -2)]
        public void UpdateMembers(string name)
        {
            IDomProvider provider = InitializeFile(name);
            CodeCompileUnit codeDom = provider.GetCodeDom();
            CodeNamespace codeNameSpace = codeDom.Namespaces[0];

            CodeTypeDeclaration codeType = FindClass(codeDom, OriginalClassName);

            CodeMemberMethod newMethod = new CodeMemberMethod();
            newMethod.Name = "MyMethod";
            newMethod.ReturnType = new CodeTypeReference(typeof(string));

            newMethod.Statements.Add(new CodeCommentStatement("FirstComment"));
            CodeVariableReferenceExpression condition = new CodeVariableReferenceExpression("boolean");
            // The condition references a variable named boolean that is never declared, and the
            // returned OriginalFieldName is used only as a string value, so the code only needs to
            // round-trip, not compile.
            CodeConditionStatement newStatement = new CodeConditionStatement(
                     condition,
                     new CodeStatement[] { new CodeMethodReturnStatement(new CodePrimitiveExpression(OriginalFieldName)) },
                     new CodeStatement[] { new CodeMethodReturnStatement(new CodePrimitiveExpression("other")) });

            newMethod.Statements.Add(newStatement);

            codeType.Members.Add(newMethod);

            provider.WriteCodeDom();
            codeDom = provider.GetCodeDom();
            codeType = FindClass(codeDom, OriginalClassName);

            CodeMemberMethod meth = FindMember(codeType, "MyMethod") as CodeMemberMethod;
            meth.Statements.Add(new CodeCommentStatement("if this comment appears and the ifstatement is still there, the test succeeded. "));
            meth.Statements.Add(new CodeCommentStatement("No Linepragmas should appear"));

            provider.WriteCodeDom();
            // Recorded on every run, so this test never gets a Passed line; the message asks for
            // the generated file to be checked by eye.
            Error(name, "Manually verify result");
        }

        /// <summary>
        /// Builds a class with a static void method taking a string array and writes it once. It
        /// checks nothing afterwards, so it passes whenever no exception is thrown.
        /// </summary>
        [DelphiTest(RAID = 233777)]
        public void TArrayOfStingTest(string name)
        {
            IIdeService IIdeService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject IIdeProject = IIdeService.GetActiveProject();
            IIdeFile file = NewSourceUtils.AddNewSourceFileWithDefaultContents(IIdeProject, name + "." + ext, "OriginalNameSpace.a.b");
            lastModule = file;
            file.Show();
            IDomProvider provider = file.GetCodeDomProvider();

            CodeCompileUnit codeDom = provider.GetCodeDom();
           

            CodeNamespace nameSpace = codeDom.Namespaces[0];
            nameSpace.Imports.Add(new CodeNamespaceImport("System.IO"));
            nameSpace.Imports.Add(new CodeNamespaceImport("System.Collections"));
            nameSpace.Imports.Add(new CodeNamespaceImport("CORBAServer"));
            CodeTypeDeclaration serverAppType = new CodeTypeDeclaration("CORBAServerApplication");
            nameSpace.Types.Add(serverAppType);

            CodeMemberMethod runServerMethod = new CodeMemberMethod();
            runServerMethod.ReturnType = new CodeTypeReference(typeof(void));
            runServerMethod.Attributes = MemberAttributes.Static;
            runServerMethod.Name = "RunServerMethodName";
            CodeParameterDeclarationExpression paramDecl = new CodeParameterDeclarationExpression();
            // The CodeTypeReference constructor that takes an element type and a rank builds a
            // one-dimensional array of string.
            paramDecl.Type = new CodeTypeReference(new CodeTypeReference(typeof(string)), 1);
            paramDecl.Name = "args";
            runServerMethod.Parameters.Add(paramDecl);
            serverAppType.Members.Add(runServerMethod);
            
            provider.WriteCodeDom();
      
        }

     

        #region File

        /// <summary>
        /// Module creator that supplies TestFile2's fixed source. The module it describes is new
        /// and unnamed, shows source but no form, and provides no form or interface file. Owner
        /// returns whatever was passed in, which is null in ChangeCustomAttrArguments3.
        /// </summary>
        public class TestFileCreator2 : IOTAModuleCreator
        {
            IOTAModule owningProject;
            string fileName;

            #region IOTAModuleCreator Members

            public string CreatorType
            {
                get { return ""; }
            }

            public bool Existing
            {
                get { return false; }
            }

            public string FileSystem
            {
                get { return ""; }
            }

            public IOTAModule Owner
            {
                get { return owningProject; }
            }

            public bool Unnamed
            {
                get { return true; }
            }

            #endregion

            #region IOTAModuleCreator2 Members

            public string AncestorName
            {
                get { return ""; }
            }

            public string ImplFileName
            {
                get { return fileName; }
            }

            public string IntfFileName
            {
                get { return ""; }
            }

            public string FormName
            {
                get { return ""; }
            }

            public bool MainForm
            {
                get { return false; }
            }

            public bool ShowForm
            {
                get { return false; }
            }

            public bool ShowSource
            {
                get { return true; }
            }

            public IOTAFile NewFormFile(string formIdent, string ancestorIdent)
            {
                return null;
            }

            /// <summary>
            /// Only the implementation source is supplied; the form and interface factories return
            /// null.
            /// </summary>
            public IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
            {
                return new TestFile2(fileName);
            }

            public IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
            {
                return null;
            }

            #endregion

            #region Constructors
            public TestFileCreator2(IOTAModule owner, string fileName)
                : base()
            {
                owningProject = owner;
                this.fileName = fileName;
            }
            #endregion


        }

        /// <summary>
        /// Fixed source with a namespace, class ClassA, a protected _content field and a
        /// constructor assigning it, with the field and the constructor each marked
        /// EcoAutoGenerated; ChangeCustomAttrArguments3 depends on exactly this shape.
        /// </summary>
        public class TestFile2 : IOTAFile
        {
            private string filename;

            public TestFile2(string filename)
                : base()
            {
                this.filename = filename;
            }
            #region IOTAFile Members

            /// <summary>
            /// Rebuilt on each read; lines end with CR LF and are indented with tabs.
            /// </summary>
            string IOTAFile.Source
            {

                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("namespace ExtentService\r\n");
                    sb.Append("{\r\n");
                    sb.Append("	public class ClassA\r\n");
                    sb.Append("	{\r\n");
                    sb.Append("		[EcoAutoGenerated]\r\n");
                    sb.Append("		protected IContent _content;\r\n");
                    sb.Append("\r\n");
                    sb.Append("		[EcoAutoGenerated]\r\n");
                    sb.Append("		public ClassA(IContent content)\r\n");
                    sb.Append("		{\r\n");
                    sb.Append("			this._content = content;\r\n");
                    sb.Append("		}\r\n");
                    sb.Append("	}\r\n");
                    sb.Append("}\r\n");

                    return sb.ToString();
                }
            }

            /// <summary>
            /// DateTime.MinValue is returned as the file age.
            /// </summary>
            DateTime IOTAFile.Age
            {
                get { return DateTime.MinValue; }
            }

            #endregion
        }
        #endregion

        #region File

        /// <summary>
        /// Module creator like TestFileCreator2 but carrying a namespace name, which it passes to
        /// TestFile for the generated source; AddStuffToEmptyNameSpace passes the active project as
        /// owner.
        /// </summary>
        public class TestFileCreator : IOTAModuleCreator
        {
            IOTAModule owningProject;
            string fileName;
            string namespaceName;

            #region IOTAModuleCreator Members

            public string CreatorType
            {
                get { return ""; }
            }

            public bool Existing
            {
                get { return false; }
            }

            public string FileSystem
            {
                get { return ""; }
            }

            public IOTAModule Owner
            {
                get { return owningProject; }
            }

            public bool Unnamed
            {
                get { return true; }
            }

            #endregion

            #region IOTAModuleCreator2 Members

            public string AncestorName
            {
                get { return ""; }
            }

            public string ImplFileName
            {
                get { return fileName; }
            }

            public string IntfFileName
            {
                get { return ""; }
            }

            public string FormName
            {
                get { return ""; }
            }

            public bool MainForm
            {
                get { return false; }
            }

            public bool ShowForm
            {
                get { return false; }
            }

            public bool ShowSource
            {
                get { return true; }
            }

            public IOTAFile NewFormFile(string formIdent, string ancestorIdent)
            {
                return null;
            }

            /// <summary>
            /// Each call returns a new TestFile built from the stored file name and namespace.
            /// </summary>
            public IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
            {
                return new TestFile(fileName, namespaceName);
            }

            public IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
            {
                return null;
            }

            #endregion

            #region Constructors
            public TestFileCreator(IOTAModule owner, string fileName, string namespaceName)
                : base()
            {
                owningProject = owner;
                this.fileName = fileName;
                this.namespaceName = namespaceName;
            }
            #endregion


        }

        /// <summary>
        /// Generates a minimal source file whose shape depends on the extension of filename: a
        /// namespace with no types for .cs, or an empty unit for .pas.
        /// </summary>
        public class TestFile : IOTAFile
        {
            private string filename;
            private string namespaceName;

            public TestFile(string filename, string namespaceName)
                : base()
            {
                this.filename = filename;
                this.namespaceName = namespaceName;
            }
            #region IOTAFile Members

            /// <summary>
            /// Generated on each read, and the header line includes DateTime.Now, so two reads can
            /// differ in that line.
            /// </summary>
            string IOTAFile.Source
            {

                get
                {
                    StringBuilder sb = new StringBuilder();
                    // Path.GetExtension keeps the dot and is case-sensitive in this switch, so
                    // only .cs and .pas produce content; any other extension yields an empty
                    // string.
                    switch (Path.GetExtension(filename))
                    {
                        case ".cs":
                            sb.AppendFormat("// File created {0}\r\n", DateTime.Now);
                            sb.AppendFormat("// some unicode chars: ГДФдфхежҖҗҚҹҸӨӘ\r\n");
                            foreach (string s in CodeMappingSupport.CSharpUses)
                                sb.AppendFormat("using {0};\r\n", s);
                            // The namespace name is followed directly by the opening brace with no
                            // line break, giving text such as namespace OriginalNameSpace.a.b{ on
                            // one line.
                            sb.AppendFormat("namespace {0}", namespaceName);
                            sb.Append("{\r\n");
                            sb.Append("}\r\n");
                            break;
                        case ".pas":
                            sb.AppendFormat("// File created {0}\r\n", DateTime.Now);
                            sb.AppendFormat("unit {0};\r\n", Path.GetFileNameWithoutExtension(filename));
                            sb.Append("\r\n");
                            sb.Append("interface\r\n");
                            string c = "";
                            sb.Append("\r\n");
                            sb.Append("uses");
                            // The separator starts empty and becomes a comma after the first name,
                            // so names A and B produce uses, a line with A followed by a comma,
                            // then a line with B followed by a semicolon, each name indented by
                            // two spaces.
                            foreach (string s in CodeMappingSupport.DelphiUses)
                            {
                                sb.AppendFormat("{0}\r\n  {1}", c, s);
                                c = ",";
                            }
                            sb.Append(";\r\n");
                            sb.Append("\r\n");
                            sb.Append("implementation\r\n");
                            sb.Append("\r\n");
                            sb.Append("end.\r\n");
                            break;
                    }
                    // For an extension matched by neither case, nothing has been appended and the
                    // result is empty.
                    return sb.ToString();
                }
            }

            DateTime IOTAFile.Age
            {
                get { return DateTime.MinValue; }
            }

            #endregion
        }
        #endregion

    }
}
