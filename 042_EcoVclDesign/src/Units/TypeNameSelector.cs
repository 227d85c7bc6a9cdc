/*
 * Declares the byte constants and shared form reference for the type name selector. Its static
 * constructor initializes the fourteen units it depends on, from the System and Windows units
 * through StdCtrls and ImgList, then calls the empty _InitUnit.
 */
namespace Eco.Vcl.Design.Units {
    using System.Runtime.CompilerServices;
    using Eco.Handles;
    using Elrevia.Vcl;


    public sealed class TypeNameSelector {
        
        /// <summary>
        /// These are plain byte constants. As consts they are copied into referencing code at
        /// compile time, so changing a value requires rebuilding every user.
        /// </summary>
        public const byte Image_Null = 9;
        
        public const byte Image_System = 0;
        
        public const byte Image_Classes = 5;
        
        public const byte Image_DataTypes = 7;
        
        /// <summary>
        /// Image_Collections and Image_ClassList both hold 1, so a value of 1 matches either name.
        /// </summary>
        public const byte Image_Collections = 1;
        
        public const byte Image_Class = 4;
        
        public const byte Image_DataType = 2;
        
        public const byte Image_ClassList = 1;
        
        public const byte Image_DataTypeList = 3;
        
        /// <summary>
        /// This field is static and public, so one reference is shared by all callers and any of
        /// them can overwrite it. It starts as null, and nothing in this class assigns it.
        /// </summary>
        public static TTypeNameSelectorForm TypeNameSelectorForm;
        
        public static void _InitUnit() {}
        
        static TypeNameSelector() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
            _InitUnit();
        }
    }
}
