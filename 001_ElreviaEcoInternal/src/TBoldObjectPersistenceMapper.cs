/*
 * Maps one persistent class onto relational tables. It turns a class definition into aliases,
 * keys, type discriminators and per-member mappers, then uses them to build and run the SQL that
 * fetches, creates, updates and deletes that class's objects. Mappers form a tree through
 * SuperClass and DirectSubClasses, and a subclass inherits key definitions, discriminators,
 * aliases and the id mapper from its ancestors, so a superclass must be constructed and
 * initialized before its subclasses. Ids read without a certain class are collected as inexact ids
 * and resolved through discriminator columns or by probing subclass tables. Create and update read
 * values from ValueSpace and resolve ids through a TranslationList, while fetch, delete and
 * exactify work in blocks of the configured FetchBlockSize.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using BoldObjectId = Eco.DataRepresentation.ObjectId;
using BoldObjectIdList = Eco.DataRepresentation.ObjectIdList;
using BoldIdTranslationList = Eco.DataRepresentation.IdTranslationList;
using BoldContents = Eco.DataRepresentation.ObjectContents;
using BoldExistenceState = Eco.DataRepresentation.ExistenceState;
using Datablock = Eco.DataRepresentation.Datablock;
using IBoldDatabase = Eco.Persistence.Connection.IDatabase;
using ClassDefinition = Eco.Persistence.ORMapping.ClassDefinition;
using AliasDefinition = Eco.Persistence.ORMapping.AliasDefinition;
using KeyDefinition = Eco.Persistence.ORMapping.KeyDefinition;
using ConstantColumnDefinition = Eco.Persistence.ORMapping.ConstantColumnDefinition;
using KeyImplementation = Eco.Persistence.ORMapping.KeyImplementation;
using TypeDiscriminator = Eco.Persistence.ORMapping.TypeDiscriminator;
using TypeCondition = Eco.Persistence.ORMapping.TypeCondition;
using TypeDiscriminatorImplementation = Eco.Persistence.ORMapping.TypeDiscriminatorImplementation;
using AttributeDefinition = Eco.Persistence.ORMapping.AttributeDefinition;
using SingleLinkDefinition = Eco.Persistence.ORMapping.SingleLinkDefinition;
using BoldMemberIndex = System.Int32;
using Elrevia.Delphi;
using Eco.Exceptions;
using Eco.Internal.Units;
using Eco.Persistence;
using Eco.Persistence.Connection;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>base class for the typespecific PMappers</summary>
	public class TBoldObjectPersistenceMapper : IDisposable
	{
		private bool fAbstract;
		private String fExpressionName;
		private bool fHasSubClasses;
		private bool fIsLinkClass;
		/// <summary>
		/// Position in MemberPersistenceMappers of the first inner-link role of a link class; it
		/// stays -1 until CreateMemberMappers finds such a role.
		/// </summary>
		private BoldMemberIndex fLinkClassRole1;
		/// <summary>
		/// Position of the second inner-link role, or of any later one, since each one after the
		/// first overwrites it; -1 when there is none.
		/// </summary>
		private BoldMemberIndex fLinkClassRole2;
		private TAliasDefinition fMainAlias;
		/// <summary>
		/// Maps each member index of the class to a position in MemberPersistenceMappers, or to -1
		/// for members that got no mapper; CreateMemberMappers builds it.
		/// </summary>
		private int[] fMemberIndexMapping;
		private TBoldMemberPersistenceMapperList fMemberPersistenceMappers;
		private TBoldObjectPersistenceMapper fSuperClass;
		private TBoldSystemPersistenceMapper fSystemPersistenceMapper;
		/// <summary>
		/// Index of this class in the system mapper's ObjectPersistenceMappers. It is also the
		/// class id written into ids this mapper builds and the key used to look up discriminator
		/// values, and MapperForId relies on that identity.
		/// </summary>
		private int fTopSortedIndex;
		private bool fVersioned;
		private TAliasCollection fAliases;
		private TAliasDefinition fStartTimeAlias;
		private TAliasDefinition fStopTimeAlias;
		private TTypeDiscriminatorCollection fTypeDiscriminators;
		private TKeyDefinitionCollection fKeyDefinitions;
		/// <summary>
		/// Starts true and stays true only if every alias this class defines itself has
		/// ExtentRequiresDiscriminator set; PMFetchByCondition then filters rows by discriminator
		/// values.
		/// </summary>
		private bool fNeedsTypeDiscriminators;
		private IKeyMapper fIdMapper;
		private TKeyDefinition fIdKey;
		/// <summary>
		/// True when this class's own definition created the id mapper, rather than the IdMapper
		/// getter picking one up from a superclass; CreatePersistentStorage initializes id storage
		/// only in that case.
		/// </summary>
		private bool fIntroducesIdMapper;
		/// <summary>
		/// Maps each key definition other than the id key and auto-increment keys to the key mapper
		/// that reads and builds its values; filled at the end of key setup in
		/// InitializeFromDefinition.
		/// </summary>
		private System.Collections.Hashtable fKeyDefToMapper;
		private StaticDependencyEquivalenceGroup fEquivalenceGroup;
		private bool fHasEmbeddedSingleLinks;
		private bool fHasSecondaryKeyLinks;
		internal bool hasAbstractMembersFlag;

		// keydef to list of PM mapper member indices
		internal System.Collections.Hashtable memberIndexListsByKey;
		/// <summary>
		/// The last alias in Aliases that has an id key; the fetch and exactify queries pass it to
		/// GenerateSql.
		/// </summary>
		internal TAliasDefinition idAliasRef;
		internal TBoldOptimisticLockingMode optimisticLockingMode;
		/// <summary>
		/// Subclasses whose constructors registered themselves here; used to recurse down the tree
		/// for discriminator value lists, extent searches and fetches by condition.
		/// </summary>
		public TBoldObjectPersistenceMapperList fDirectSubClasses;
		protected internal bool Disposed_;

		/// <summary>
		/// Ordinal comparison in which null and the empty string count as equal; the mapping checks
		/// use it for empty names and empty values.
		/// </summary>
		private static bool SameStr(string s1, string s2)
		{
			return string.CompareOrdinal(s1 == null ? "" : s1, s2 == null ? "" : s2) == 0;
		}

		/// <summary>
		/// Returns true when ValueSpace holds no contents for the id. Otherwise each member mapper
		/// compares its fields in the current DataSet row with the held values. Because of the
		/// &amp;&amp; short-circuit, once one member reports a difference the remaining members are
		/// not compared and the result stays false.
		/// </summary>
		private bool CompareFieldsForMembers(BoldObjectId Id, Datablock ValueSpace, IDataSet DataSet, TBoldMemberPersistenceMapperList Members, BoldIdTranslationList TranslationList)
		{
			bool result = true;
			BoldContents objectContentsSpace = ValueSpace.GetObjectContents(Id);
			if (objectContentsSpace != null)
			{
				for (int i = 0; i < Members.Count; i++)
					result = result && Members[i].CompareFieldsForMember(objectContentsSpace, DataSet, ValueSpace, TranslationList);
			}
			return result;
		}

		/// <summary>
		/// Gives the mapper at fLinkClassRole1 for link classes and null for any other class.
		/// </summary>
		private TBoldMemberPersistenceMapper GetLinkClassRole1()
		{
			TBoldMemberPersistenceMapper result;
			if (IsLinkClass)
				result = MemberPersistenceMappers[fLinkClassRole1];
			else
				result = null;
			return result;
		}

		/// <summary>
		/// Gives the mapper at fLinkClassRole2 for link classes and null for any other class.
		/// </summary>
		private TBoldMemberPersistenceMapper GetLinkClassRole2()
		{
			TBoldMemberPersistenceMapper result;
			if (IsLinkClass)
				result = MemberPersistenceMappers[fLinkClassRole2];
			else
				result = null;
			return result;
		}

		/// <summary>
		/// Collects the member indices of every embedded single-link mapper and, if there is at
		/// least one, fetches only those members for IdList into ValueSpace with FetchMode 0.
		/// PMUpdate and PMDelete run it on Old_Values before they change or delete rows, so the
		/// stored link values are read while the rows still hold them.
		/// </summary>
		private void FetchEmbeddedLinks(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace)
		{
			ArrayList embCols = new ArrayList();
			for (int m = 0; m < MemberPersistenceMappers.Count; m++)
			{
				if (MemberPersistenceMappers[m] is TBoldEmbeddedSingleLinkDefaultMapper)
					embCols.Add(MemberPersistenceMappers[m].MemberIndex);
			}
			if (embCols.Count > 0)
			{
				BoldMemberIndex[] iDs = new int[embCols.Count];
				embCols.CopyTo(iDs);
				PMFetchExactIDList(Database, IdList, ValueSpace, iDs, 0, null);
			}
		}

		/// <summary>
		/// Builds one member mapper for each mapped member of MoldClass, in AllBoldMembers order,
		/// and records in fMemberIndexMapping where each member's mapper landed. Members that are
		/// not persistent get -1. A concrete class must have a mapping definition for every
		/// persistent attribute and embedded single link. Abstract classes may lack one, and the
		/// mapper is then built with a null definition.
		/// </summary>
		private void CreateMemberMappers(TMoldClass MoldClass, IClass UmlClass, ClassDefinition ClassDef)
		{
			fMemberIndexMapping = new int[MoldClass.AllBoldMembers.Count];
			for (int i = 0; i < MoldClass.AllBoldMembers.Count; i++)
			{
				TMoldMember tMoldMember = MoldClass.AllBoldMembers[i];
				TBoldMemberPersistenceMapper pm = null;
				if (tMoldMember is TMoldAttribute)
				{
					TMoldAttribute tma = (TMoldAttribute) tMoldMember;
					if (tMoldMember.EffectivePersistent)
					{
						AttributeDefinition ad = (AttributeDefinition)ClassDef.AllFeatures[tma.Name];
						// Only concrete classes must map every persistent attribute; for abstract
						// ones ad stays null and the type name falls back to the model type below.
						if ((ad == null) && (!IsAbstract))
						{
							throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_NoMappingForAttribute, new object[] {ExpressionName, tMoldMember.Name}));
						}
						IStructuralFeature umlAttr = UmlClass.EcoClass.AllStructuralFeatures.GetItemByName(tma.Name);
						string typeName;
						if (ad != null)
							typeName = ad.AttributeMapper;
						else
							typeName = "";
						// An empty mapper name, or the default tag value compared
						// case-insensitively, means the mapper is chosen by the attribute's
						// effective type name.
						if (SameStr(typeName, "") || (string.Compare(typeName, BoldTaggedValueSupport.DEFAULTNAME, true) == 0))
							typeName = tma.EffectiveTypeName;
						// A single-column mapper registered under the name is preferred; only if
						// none exists is the general attribute mapper for that name used.
						if (SystemPersistenceMapper.SingleColumnAttributeMapperForName(typeName, false) != null)
						{
							pm = new TBoldGenericSingleColumnAttributeMapper(tMoldMember, ad, MoldClass, this, i, SystemPersistenceMapper.SingleColumnAttributeMapperForName(typeName, false), umlAttr);
						}
						else
							pm = new TBoldGenericAttributeMapper(tMoldMember, ad, MoldClass, this, i, SystemPersistenceMapper.AttributeMapperForName(typeName), umlAttr);
					}
				}
				else if (tMoldMember is TMoldRole)
				{
					TMoldRole tmr = (TMoldRole) tMoldMember;
					// A role is mapped when it is persistent itself, or when it is the role to a
					// link object and its main role is persistent.
					if (tmr.EffectivePersistent || tmr.RoleType == AssociationEndKind.ToLinkObject && tmr.MainRole.EffectivePersistent)
					{
						IStructuralFeature umlRoleOrLink = UmlClass.EcoClass.AllStructuralFeatures.GetItemByName(tmr.Name);
						switch (tmr.RoleType)
						{
							case AssociationEndKind.Normal:
							{
								// Roles of an association that has a link class go through the
								// link object and get indirect mappers; the others get direct
								// mappers.
								bool islink = tmr.Association.LinkClass != null;
								if (tmr.Multi)
								{
									if (islink)
										pm = new TBoldIndirectMultiLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
									else
										pm = new TBoldDirectMultiLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
								}
								else if (tmr.EffectiveEmbedded)
								{
									// An embedded single link needs a SingleLinkDefinition from
									// the class definition, except in abstract classes;
									// fHasEmbeddedSingleLinks records that this class carries such
									// a mapper.
									SingleLinkDefinition sld = (SingleLinkDefinition)ClassDef.AllFeatures[tmr.Name];
									if ((sld == null) && (!IsAbstract))
									{
										throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_NoMappingForSingleLink, new object[] {ExpressionName, tMoldMember.Name}));
									}
									pm = new TBoldEmbeddedSingleLinkDefaultMapper(tmr, sld, MoldClass, this, i, umlRoleOrLink);
									fHasEmbeddedSingleLinks = true;
								}
								else if (islink)
									pm = new TBoldIndirectSingleLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
								else
									pm = new TBoldDirectSingleLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
								break;
							}
							case AssociationEndKind.ToLinkObject:
							{
								// The end pointing to the link object is multi or single according
								// to its main role.
								if (tmr.MainRole.Multi)
									pm = new TBoldDirectMultiLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
								else
									pm = new TBoldDirectSingleLinkDefaultMapper(tmr, MoldClass, this, i, umlRoleOrLink);
								break;
							}
							case AssociationEndKind.InnerLink:
							{
								// Inner links of a link class must always have a definition,
								// whether the class is abstract or not.
								SingleLinkDefinition sld = (SingleLinkDefinition)ClassDef.AllFeatures[tmr.Name];
								if (sld != null)
								{
									pm = new TBoldEmbeddedSingleLinkDefaultMapper(tmr, sld, MoldClass, this, i, umlRoleOrLink);
									fHasEmbeddedSingleLinks = true;
								}
								else
								{
									throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_NoMappingForLinkObjectLink, new object[] {ExpressionName, tMoldMember.Name}));
								}
								// MemberPersistenceMappers.Count is read before the mapper is
								// added below, so it is the position this mapper will take. The
								// first inner link fills role 1, and any later one overwrites role
								// 2.
								if (fLinkClassRole1 == -1)
									fLinkClassRole1 = MemberPersistenceMappers.Count;
								else
									fLinkClassRole2 = MemberPersistenceMappers.Count;
								break;
							}
						}
					}
				}
				if (pm != null)
				{
					// Member index i maps to the position its mapper takes when appended. For
					// example, if members 0 and 2 get mappers and member 1 does not, the mapping
					// is [0, -1, 1].
					fMemberIndexMapping[i] = MemberPersistenceMappers.Count;
					MemberPersistenceMappers.Add(pm);
				}
				else
					fMemberIndexMapping[i] = -1;
			}
		}

		/// <summary>
		/// Writes a new version of each object instead of changing rows in place. For each object,
		/// members stored in the object but not assigned in its contents are first fetched from the
		/// current row, so ValueSpace holds every value when PMCreate reads them for the insert.
		/// Then the open versions are closed and new rows are inserted with CurrentTimeStamp.
		/// </summary>
		private void PMUpdateVersioned(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldIdTranslationList TranslationList, int CurrentTimeStamp)
		{
			// The check runs before anything is read or written, so a rejected update leaves the
			// database untouched.
			if (SystemPersistenceMapper.HasSecondaryKeyLinks)
			{
				throw new InvalidMappingException(BoldPMConsts.sInvalidMapping_TemporalDbWithSecondaryKeyIndices);
			}
			for (int s = 0; s < IdList.Count; s++)
			{
				BoldContents content = ValueSpace.GetObjectContents(IdList[s]);
				TBoldMemberPersistenceMapperList pmMembers = new TBoldMemberPersistenceMapperList();
				for (int r = 0; r < MemberPersistenceMappers.Count; r++)
				{
					TBoldMemberPersistenceMapper mapper = MemberPersistenceMappers[r];
					// The MemberIndex >= 0 test keeps out mappers with negative indexes, such as
					// the timestamp member the constructor adds with -2.
					if (mapper.IsStoredInObject && mapper.MemberIndex >= 0 &&
					    !content.IsMemberAssigned(mapper.MemberIndex))
					{
						pmMembers.Add(mapper);
					}
				}
				if (pmMembers.Count != 0)
				{
					int[] indices = new int[pmMembers.Count];
					for (int r = 0; r < pmMembers.Count; r++)
						indices[r] = pmMembers[r].MemberIndex;
					// Each object is fetched alone, because the set of unassigned members differs
					// from object to object.
					BoldObjectIdList currentIdList = new BoldObjectIdList();
					currentIdList.Add(IdList[s]);
					PMFetchExactIDList(Database, currentIdList, ValueSpace, indices, 0, TranslationList);
				}
			}

			// Old versions are closed before the new rows are inserted by PMCreate.
			CloseVersions(Database, IdList, CurrentTimeStamp);

			PMCreate(Database, IdList, ValueSpace, TranslationList, CurrentTimeStamp);
		}

		/// <summary>
		/// Ends the open version of each object: rows in the stop-time alias's table whose stop
		/// column still holds int.MaxValue get CurrentTimeStamp - 1. With CurrentTimeStamp 42 the
		/// open row ends at 41, and the row PMCreate then inserts starts at 42 and stops at
		/// int.MaxValue, so the two versions do not overlap.
		/// </summary>
		private void CloseVersions(IBoldDatabase Database, BoldObjectIdList IdList, int CurrentTimeStamp)
		{
			IExecQuery query = Database.GetExecQuery();
			try
			{
				// The id condition uses the stop-time alias's id key columns without alias
				// prefixes, since the UPDATE names the table directly.
				string idWhereFragment = IdMapper.IdListToWhereFragment(IdList, query, StopTimeAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.SkipAlias));
				query.AssignSqlText(BoldUtils.Format("UPDATE %s SET %s = %d WHERE %s AND (%s = %d)", new object[] {StopTimeAlias.Table.SQLName, BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME, CurrentTimeStamp - 1, idWhereFragment, BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME, int.MaxValue}));
				query.ExecSql();
			}
			finally
			{
				Database.ReleaseExecQuery(query);
			}
		}

		/// <summary>
		/// Returns block BlockIndex of BlockSize ids, clipped at the end of the list. With 250 ids
		/// and a size of 100, block 2 covers indices 200 to 249; a block past the end yields an
		/// empty list because GetIdListSegment then gets stop below start.
		/// </summary>
		private BoldObjectIdList GetIdListBlock(BoldObjectIdList IdList, int BlockIndex, int BlockSize)
		{
			int start = BlockIndex * BlockSize;
			int stop = start + BlockSize - 1;
			if (stop > IdList.Count - 1)
				stop = IdList.Count - 1;
			return GetIdListSegment(IdList, start, stop);
		}

		/// <summary>
		/// Sets the parameter named after the discriminator column to this class's value for that
		/// discriminator, converted by the discriminator's mapper. A class with no value for a
		/// discriminator used in one of its aliases cannot be written, so it raises
		/// InvalidMappingException.
		/// </summary>
		private void SetDiscriminatorParameter(TTypeDiscriminatorImplementation DiscriminatorImpl, IExecQuery Query)
		{
			IDataParameter param = Query.ParamByName(DiscriminatorImpl.Column.SQLName);
			TTypeCondition condition = DiscriminatorImpl.Discriminator.DiscriminatorValuesByClassId(TopSortedIndex);
			if (condition == null)
			{
				throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_DiscriminatorHasNoDefinedValueForClass, new object[] {DiscriminatorImpl.Discriminator.Name, ExpressionName}));
			}
			DiscriminatorImpl.Discriminator.Mapper.StringToParameter(condition.Value, param);
		}

		/// <summary>
		/// Builds the SQL value list for an IN filter that covers this class and all its
		/// descendants: this class's own value, if any, then each subclass's list, recursively,
		/// with string types quoted. With value A here and B and C in two subclasses, the result is
		/// 'A', 'B', 'C'; a class without a value adds nothing and no stray comma.
		/// </summary>
		private string DiscriminatorValueList(TTypeDiscriminatorImplementation DiscriminatorImpl)
		{
			TTypeCondition condition = DiscriminatorImpl.Discriminator.DiscriminatorValuesByClassId(TopSortedIndex);
			StringBuilder values = new StringBuilder();
			if (condition != null)
			{
				if (DiscriminatorImpl.Discriminator.IsStringType)
					values.Append('\'');
				values.Append(condition.Value);
				if (DiscriminatorImpl.Discriminator.IsStringType)
					values.Append('\'');
			}
			for (int m = 0; m < DirectSubClasses.Count; m++)
			{
				string subValues = DirectSubClasses[m].DiscriminatorValueList(DiscriminatorImpl);
				if (!SameStr(subValues, "") && values.Length > 0)
					values.Append(", ");
				values.Append(subValues);
			}
			return values.ToString();
		}

		/// <summary>
		/// Reads ids from a query whose SQL is already assigned. It skips Offset rows, then takes
		/// rows until Eof or until MaxAnswers rows were read. A negative MaxAnswers never counts
		/// down to zero, so all rows are read; zero reads none. The id key columns must be the
		/// first columns of the result, because they are taken by position.
		/// </summary>
		internal void FetchObjectIds(IBoldDatabase Database, BoldObjectIdList IdList, IQuery Query, int TimeStamp, int MaxAnswers, int Offset, TTypeDiscriminatorImplementationCollection Discriminators)
		{
			IField[] ids;
			TInexactIdList inexacts = new TInexactIdList();
			Query.Open();
			try
			{
				if (Offset > 0)
					Query.MoveBy(Offset);
				for (int remaining = MaxAnswers; !Query.Eof && remaining != 0; remaining--)
				{
					// Each row starts as this class and counts as exact only if the class has no
					// subclasses; DetermineClassId may then change both from the row's
					// discriminator columns.
					int classId = TopSortedIndex;
					bool isExact = !HasSubClasses;
					if (Discriminators != null)
						foreach (TTypeDiscriminatorImplementation timpl in Discriminators)
						{
							TTypeDiscriminator t = timpl.Discriminator;
							SystemPersistenceMapper.DetermineClassId(t, Query.FieldByName(timpl.Column.SQLName), ref classId, ref isExact);
						}
					int ts;
					// A TimeStamp of -1 means the row's own start-time column supplies the
					// version.
					if (TimeStamp == -1)
						ts = Query.FieldByName(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME).AsInt32;
					else
						ts = TimeStamp;
					ids = new IField[IdKey.KeyColumnCount];
					for (int q = 0; q < IdKey.KeyColumnCount; q++)
						ids[q] = Query[q];
					BoldObjectId theId = IdMapper.IdFromFields(ids, IdKey.KeyMappers, classId, ts);
					// Ids still unsure of their class are added to IdList as they are and replaced
					// afterwards through the translation list.
					if (!isExact)
					{
						inexacts.Add(new TInexactId(theId, IdKey, SystemPersistenceMapper));
					}
					IdList.Add(theId);
					Query.Next();
				}
			}
			finally
			{
				Query.Close();
			}
			// Exactify runs after the query is closed and fills a translation list that rewrites
			// the inexact entries in IdList in place.
			if (inexacts.Count > 0)
			{
				BoldIdTranslationList translations = new BoldIdTranslationList();
				SystemPersistenceMapper.Exactify(Database, inexacts, translations, TimeStamp);
				IdList.ApplyTranslationList(translations);
			}
		}

		/// <summary>
		/// Finds the class of inexact ids by probing tables. It collects the nearest descendant
		/// mappers that add aliases beyond this class's, and for each one selects the
		/// still-unplaced ids over that mapper's aliases. An id that comes back exists in that
		/// subclass's tables and is translated to that class, and if that subclass has subclasses
		/// itself the id is exactified again. Ids never found are given this class, which an
		/// abstract class does not allow.
		/// </summary>
		internal void ExactifyByExtent(IBoldDatabase Database, TInexactIdList IdList, BoldIdTranslationList TranslationList, int TimeStamp)
		{
			ExtentSearchState state = new ExtentSearchState();
			state.IdList = IdList;
			TInexactId ii, jj;
			TSelectQuery q;
			IQuery db = Database.GetQuery();
			IField[] ids;
			string sqlText;
			TInexactIdList hasSubClassIds = new TInexactIdList();
			// Despite its name, this list holds the ids not yet found in any extent; ids are
			// removed from it as rows come back.
			TInexactIdList objectsFoundInExtents = state.IdList.Clone();
			state.ExtendingMappers = new TBoldObjectPersistenceMapperList();
			// CollectExtendingMappers throws when a branch ends in a leaf class that adds no
			// aliases.
			CollectExtendingMappers(ref state, this, this);
			BoldObjectIdList idl;
			int FetchBlockSize = SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
			try
			{
				for (int i = 0; i < state.ExtendingMappers.Count; i++)
				{
					// Once every id has been placed, the remaining extending mappers are skipped.
					if (objectsFoundInExtents.Count > 0)
					{
						idl = objectsFoundInExtents.CloneToIdList();
						q = new TSelectQuery(SystemPersistenceMapper.SQLDataBaseConfig);
						q.AddAliases(state.ExtendingMappers[i].Aliases);
						// (idl.Count - 1) / FetchBlockSize is the last block index; with 250 ids
						// and a block size of 100 the blocks are 0, 1 and 2.
						for (int n = 0; n <= (idl.Count - 1) / FetchBlockSize; n++)
						{
							BoldObjectIdList idSegment = GetIdListBlock(idl, n, FetchBlockSize);
							sqlText = q.GenerateSql(idSegment, null, IdMapper, true, idAliasRef, db);
							db.AssignSqlText(sqlText);
							db.Open();
							while (!db.Eof)
							{
								ids = BoldPMapperElements.ExtractFields(db, q.PrimaryKeyImplementation.KeyColumns);
								// The id is rebuilt with the extending mapper's class id, so jj is
								// the translated id, and ii, found by key in the requested list,
								// is the original one.
								jj = new TInexactId(IdMapper.IdFromFields(ids, IdKey.KeyMappers, state.ExtendingMappers[i].TopSortedIndex, TimeStamp), IdKey, SystemPersistenceMapper);
								ii = state.IdList.FindId(jj);
								if (ii == null)
								{
									throw new EBoldInternal("%s.ExactifyByExtent: Database returned object we didn't ask for (ID: %s)", new object[] {GetType().Name, jj.InnerId.Key.ToString()}, EcoExceptionFlags.None);
								}
								TranslationList.AddTranslation(ii.InnerId, jj.InnerId);
								// Ids that land on a mapper with subclasses may belong to a deeper
								// class, so they go through Exactify again after the loop.
								if (state.ExtendingMappers[i].HasSubClasses)
								{
									hasSubClassIds.Add(ii);
								}
								objectsFoundInExtents.Remove(ii);
								db.Next();
							}
							db.Close();
						}
					}
				}
			}
			finally
			{
				Database.ReleaseQuery(db);
			}
			if (hasSubClassIds.Count != 0)
				SystemPersistenceMapper.Exactify(Database, hasSubClassIds, TranslationList, TimeStamp);
			// Leftover ids were in none of the extending tables, so they are given this class's
			// id; an abstract class has no instances of its own, hence the exception.
			if (objectsFoundInExtents.Count != 0)
			{
				if (IsAbstract)
					throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeForAbstractIndeterminable, new object[] {objectsFoundInExtents.CommaSeparatedIdList(), ExpressionName}));
				foreach (TInexactId ii1 in objectsFoundInExtents.Values)
				{
					TranslationList.AddTranslation(ii1.InnerId, ii1.InnerId.CloneWithClassId(TopSortedIndex));
				}
			}
		}

		/// <summary>
		/// Finds the class of inexact ids by reading discriminator columns. It selects from the
		/// aliases whose discriminators can exactify this class. When the ids carry a secondary key
		/// instead of the id key, it also joins the alias that holds both the id key and that key,
		/// so rows can be matched back and rebuilt as id-key ids. Ids resolved only part of the way
		/// are exactified again, and ids not answered here go on to the extent search.
		/// </summary>
		internal void ExactifyWithKeys(IBoldDatabase Database, TInexactIdList InexactIds, BoldIdTranslationList TranslationList, int TimeStamp)
		{
			TSelectQuery q = new TSelectQuery(SystemPersistenceMapper.SQLDataBaseConfig);
			IQuery db1;
			string sqlText;
			IField[] ids;
			TInexactId ii, jj, kk;
			BoldObjectIdList idList = InexactIds.CloneToIdList();
			TInexactIdList objectIdsToQuery = InexactIds.Clone();
			TInexactIdList hasSubClassIds = new TInexactIdList();
			TTypeDiscriminatorCollection discriminators = new TTypeDiscriminatorCollection();
			TColumnReferenceCollection columnList = null;
			TKeyImplementation keyImplAlsoInBaseClass = null;
			// The key definition is taken from one element, so every id in the list is treated as
			// carrying that same key.
			TKeyDefinition def = InexactIds.Any().KeyDefinition;
			IKeyMapper mapper = IdMapper;
			foreach (TAliasDefinition t in Aliases)
			{
				foreach (TTypeDiscriminatorImplementation timpl in t.Discriminators)
				{
					// Each discriminator is added once, and the alias carrying it joins the query
					// only if CanExactifyClass accepts this class.
					if (!discriminators.Contains((Eco.Collections.IHashBaseElement)(timpl.Discriminator)) && timpl.Discriminator.CanExactifyClass(TopSortedIndex))
					{
						q.AddAlias(t);
						discriminators.Add(timpl.Discriminator);
					}
				}
				if (!def.IsId)
				{
					// find the key definition that exists also in the base class
					foreach (TKeyImplementation impl in t.Keys)
					{
						// Only the first matching key implementation on an alias with an id key is
						// used, because columnList is set on the first hit; its columns are
						// selected so the secondary key can be read back from each row.
						if ((columnList == null) && (t.HasIdKey()) && object.Equals(impl.KeyDefinition, def))
						{
							mapper = GetKeyMapperForKeyDefinition(impl.KeyDefinition);
							keyImplAlsoInBaseClass = impl;
							q.AddAlias(t);
							q.Columns.AddRange(keyImplAlsoInBaseClass.KeyColumns);
							columnList = impl.KeyColumns;
						}
					}
				}
			}
			db1 = Database.GetQuery();
			int blockSize = SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
			try
			{
				int lastIndex = idList.Count - 1;
				for (int r = 0; r <= lastIndex / blockSize; r++)
				{
					db1.ClearParams();
					sqlText = q.GenerateSql(GetIdListBlock(idList, r, blockSize), columnList, mapper, true, idAliasRef, db1);
					db1.AssignSqlText(sqlText);
					db1.Open();
					while (!db1.Eof)
					{
						int classId = TopSortedIndex;
						bool isExact = !HasSubClasses;
						foreach (TTypeDiscriminatorImplementation timpl in q.TypeDiscriminatorImplementations)
						{
							TTypeDiscriminator t = timpl.Discriminator;
							SystemPersistenceMapper.DetermineClassId(t, db1.FieldByName(timpl.Column.SQLName), ref classId, ref isExact);
						}
						// A row is taken when its discriminators resolved it to a class id above
						// this mapper's index, when it is exact, or when the lookup is by
						// secondary key. Other rows are skipped, which leaves their ids for the
						// extent search below.
						if (classId > TopSortedIndex || isExact || (!def.IsId))
						{
							ids = new IField[IdKey.KeyColumnCount];
							for (int o = 0; o < q.PrimaryKeyImplementation.KeyColumns.Count; o++)
								ids[o] = db1.FieldByName(q.PrimaryKeyImplementation.KeyColumns[o].Column.SQLName);
							jj = new TInexactId(IdMapper.IdFromFields(ids, IdKey.KeyMappers, classId, TimeStamp), IdKey, SystemPersistenceMapper);
							// For a secondary key, the requested id is found by rebuilding that
							// key from the row, while jj, built from the id key, becomes the
							// translation target.
							if (!def.IsId)
							{
								ids = new IField[keyImplAlsoInBaseClass.KeyDefinition.KeyColumnCount];
								for (int o = 0; o < keyImplAlsoInBaseClass.KeyColumns.Count; o++)
									ids[o] = db1.FieldByName(keyImplAlsoInBaseClass.KeyColumns[o].Column.SQLName);
								kk = new TInexactId(mapper.IdFromFields(ids, keyImplAlsoInBaseClass.KeyDefinition.KeyMappers, classId, TimeStamp), keyImplAlsoInBaseClass.KeyDefinition, SystemPersistenceMapper);
								ii = InexactIds.FindId(kk);
							}
							else
								ii = InexactIds.FindId(jj);
							if (ii == null)
							{
								throw new EBoldInternal("%s.Exactify: Database returned object we didn't ask for (ID: %s)", new object[] {GetType().Name, jj.InnerId.Key.ToString()}, EcoExceptionFlags.None);
							}
							TranslationList.AddTranslation(ii.InnerId, jj.InnerId);
							objectIdsToQuery.Remove(ii);
							if (!isExact)
								hasSubClassIds.Add(ii);
						}
						db1.Next();
					}
					db1.Close();
				}
			}
			finally
			{
				Database.ReleaseQuery(db1);
			}
			// Ids resolved only part of the way are exactified again through the system mapper,
			// and ids that no row accounted for are handed to its extent search.
			if (hasSubClassIds.Count > 0)
			{
				SystemPersistenceMapper.Exactify(Database, hasSubClassIds, TranslationList, TimeStamp);
			}
			if (objectIdsToQuery.Count > 0)
				SystemPersistenceMapper.ExactifyByExtent(Database, objectIdsToQuery, TranslationList, TimeStamp);
		}

		/// <summary>
		/// Walks up from ObjectPMapper until it reaches a mapper this one descends from. With Car
		/// and Truck mappers both directly under Vehicle, Vehicle.FindMapperAncestor(Truck) checks
		/// Truck, then Vehicle, and returns Vehicle.
		/// </summary>
		internal TBoldObjectPersistenceMapper FindMapperAncestor(TBoldObjectPersistenceMapper ObjectPMapper)
		{
			TBoldObjectPersistenceMapper thisClass = ObjectPMapper;
			while (!BoldIsA(thisClass))
				thisClass = thisClass.SuperClass;
			return thisClass;
		}

		/// <summary>
		/// Turns the class definition into runtime mapping objects, in an order where each step
		/// relies on the earlier ones. Key definitions, discriminators and type conditions come
		/// first, own ones before inherited ones. Then come the id mapper, the key mappers, and the
		/// aliases with their key and discriminator columns and indexes. Last come the inherited
		/// aliases and the checks that tie every alias to the main alias. SuperClass must already
		/// be initialized, since its collections and fIdKey are read here, and any inconsistency
		/// raises InvalidMappingException.
		/// </summary>
		internal void InitializeFromDefinition(ClassDefinition ClassDef)
		{
			fAliases = new TAliasCollection();
			fKeyDefinitions = new TKeyDefinitionCollection();
			fTypeDiscriminators = new TTypeDiscriminatorCollection();
			fKeyDefToMapper = new System.Collections.Hashtable();
			if (ClassDef != null)
			{
				foreach (KeyDefinition oi in ClassDef.Keys)
				{
					TKeyDefinition keyDef = new TKeyDefinition(oi.Name);
					// Each signature entry names a single-column attribute mapper, and the key's
					// values are read and written through these mappers in order.
					for (int i = 0; i < oi.Signature.Count; i++)
					{
						if (SameStr(oi.Signature[i], ""))
							throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_EmptySignature, new object[] {oi.Name, ExpressionName, i}));
						keyDef.KeyMappers.Add(SystemPersistenceMapper.SingleColumnAttributeMapperForName(oi.Signature[i], true));
					}
					KeyDefinitions.Add(keyDef);
					if (oi.IsId)
					{
						keyDef.MarkAsId();
						fIdKey = keyDef;
					}
				}
			}
			// Inherited keys are appended after the class's own keys; redefining an inherited key
			// name is an error.
			if (SuperClass != null)
			{
				foreach (TKeyDefinition inheritedKeyDefinition in SuperClass.KeyDefinitions)
				{
					if (KeyDefinitions[inheritedKeyDefinition.Name] != null)
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_DuplicateKeyDefs, new object[] {inheritedKeyDefinition.Name, ExpressionName}));
					}
					KeyDefinitions.Add(inheritedKeyDefinition);
				}
			}
			if (ClassDef != null)
			{
				foreach (TypeDiscriminator discriminatorDef in ClassDef.TypeDiscriminators)
				{
					TTypeDiscriminator tTypeDiscriminator = new TTypeDiscriminator(discriminatorDef.Name, SystemPersistenceMapper.SingleColumnAttributeMapperForName(discriminatorDef.Signature, true), discriminatorDef.Signature);
					TypeDiscriminators.Add(tTypeDiscriminator);
				}
			}
			if (SuperClass != null)
			{
				foreach (TTypeDiscriminator inheritedDiscriminator in SuperClass.TypeDiscriminators)
				{
					if (TypeDiscriminators[inheritedDiscriminator.Name] != null)
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_DuplicateDiscriminatorDefs, new object[] {inheritedDiscriminator.Name, ExpressionName}));
					}
					TypeDiscriminators.Add(inheritedDiscriminator);
				}
			}
			if (ClassDef != null)
			{
				// Each type condition gives this class a value for a discriminator defined here or
				// in an ancestor. The value must not be empty, must not already be used by another
				// class for the same discriminator, and may not replace a value an ancestor marked
				// final.
				foreach (TypeCondition conditionDef in ClassDef.TypeConditions)
				{
					TTypeDiscriminator tTypeDiscriminator = FindTypeDiscriminator(this, conditionDef.Name);
					if (tTypeDiscriminator == null)
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeCondHasInvalidName, new object[] {conditionDef.Name, ExpressionName}));
					}
					if (SameStr(conditionDef.Value, ""))
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeCondHasNoValue, new object[] {conditionDef.Name, ExpressionName}));
					}
					if (tTypeDiscriminator.DiscriminatorValues[conditionDef.Value] != null)
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeCondHasDuplicateValue, new object[] {conditionDef.Name, conditionDef.Value, ExpressionName, SystemPersistenceMapper.ObjectPersistenceMappers[tTypeDiscriminator.DiscriminatorValues[conditionDef.Value].TopSortedIndex].ExpressionName}));
					}
					if (SuperClass != null)
					{
						TTypeCondition ttc = tTypeDiscriminator.DiscriminatorValuesByClassId(SuperClass.TopSortedIndex);
						if (ttc != null && ttc.IsFinal)
						{
							throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeCondOverridesFinalValue, new object[] {conditionDef.Name, ExpressionName}));
						}
					}
					TTypeCondition typeCondition = new TTypeCondition(tTypeDiscriminator, conditionDef.Value, conditionDef.IsFinal, TopSortedIndex);
					tTypeDiscriminator.DiscriminatorValues.Add(typeCondition);
					tTypeDiscriminator.SetDiscriminatorValuesByClassId(TopSortedIndex, typeCondition);
				}
			}
			// A value the superclass marked final is also registered as this class's value. An own
			// condition for such a discriminator was already rejected above, so nothing is
			// overwritten.
			if (SuperClass != null)
			{
				foreach (TTypeDiscriminator ttd in TypeDiscriminators)
				{
					TTypeCondition tc = ttd.DiscriminatorValuesByClassId(SuperClass.TopSortedIndex);
					if (tc != null && tc.IsFinal)
					{
						ttd.SetDiscriminatorValuesByClassId(TopSortedIndex, tc);
					}
				}
			}
			// Only a class that defines an id key itself creates an id mapper; a subclass without
			// one takes its superclass's id key and gets the mapper lazily through IdMapper.
			if (fIdKey != null)
			{
				SystemPersistenceMapper.InitializeMapperLookups();
				// The mapper type is looked up by name among registered key mappers; the default
				// name falls back to DefaultEcoIdMapper when nothing is registered under it.
				Type type = (Type)SystemPersistenceMapper.keyMapperByName[ClassDef.Id.KeyMapperName];
				if ((type == null) && SameStr(ClassDef.Id.KeyMapperName, DefaultEcoIdMapper.DefaultKeyMapperName))
					type = typeof(DefaultEcoIdMapper);
				if (type == null)
				{
					throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sNoKeyMapperFound, new object[] {ClassDef.Id.KeyMapperName}));
				}
				object imapper = Activator.CreateInstance(type);
				if (!(imapper is IKeyMapper))
				{
					throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sIdMapperHasInvalidType, new object[] {ClassDef.Id.KeyMapperName, imapper.GetType().Name}));
				}
				fIdMapper = (IKeyMapper)imapper;
				fIntroducesIdMapper = true;
				fIdMapper.Initialize(SystemPersistenceMapper.SQLDataBaseConfig, SystemPersistenceMapper.mapperByName, IdKey.KeyMappers);
				// The id mapper may describe tables and columns of its own. Existing columns must
				// match it in SQL type, nullability and default value, and missing ones are added.
				ArrayList tableslist = fIdMapper.InitializePSDescriptions();
				if (tableslist != null)
				{
					foreach (TableDescription tableDef in tableslist)
					{
						TBoldSQLTableDescription absTable = SystemPersistenceMapper.EnsureTable(tableDef.TableName);
						foreach (ColumnDescription colDef in tableDef.Columns)
						{
							TBoldSQLColumnDescription absCol = absTable.ColumnsList.get_ItemsBySQLName(colDef.ColumnName);
							if (absCol != null)
							{
								if (!SameStr(colDef.ColumnType, absCol.SQLType) || (colDef.AllowNull != absCol.AllowNull) || !SameStr(colDef.DefaultDBValue, absCol.DefaultDBValue))
								{
									throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sIncompatiblesColumnRequirements, new object[] {ExpressionName}));
								}
							}
							else
								absTable.AddColumn(colDef.ColumnName, colDef.ColumnType, colDef.AllowNull, colDef.DefaultDBValue);
						}
					}
				}
			}
			else if (SuperClass != null)
				fIdKey = SuperClass.fIdKey;
			// A concrete class needs at least one key and an id key, own or inherited.
			if (!IsAbstract && (KeyDefinitions.Count == 0))
			{
				throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_NoKeysForConcreteClass, new object[] {ExpressionName}));
			}
			if (!IsAbstract && (fIdKey == null))
			{
				throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_NoIdKeyForConcreteClass, new object[] {ExpressionName}));
			}
			// Every key except the id key and auto-increment keys gets a key mapper, reused from
			// the superclass when it already has one for the same definition, so inherited keys
			// are handled the same way throughout the tree.
			foreach (TKeyDefinition td in KeyDefinitions)
			{
				if (object.Equals(td, fIdKey) || td.IsAutoInc)
					continue;
				IKeyMapper existingMapperForKeyDef;
				if (SuperClass != null)
					existingMapperForKeyDef = SuperClass.GetKeyMapperForKeyDefinition(td);
				else
					existingMapperForKeyDef = null;
				if (existingMapperForKeyDef == null)
				{
					existingMapperForKeyDef = new AttributeKeyMapper();
					existingMapperForKeyDef.Initialize(SystemPersistenceMapper.SQLDataBaseConfig, SystemPersistenceMapper.mapperByName, td.KeyMappers);
				}
				fKeyDefToMapper.Add(td, existingMapperForKeyDef);
			}
			// fNeedsTypeDiscriminators starts true and turns false as soon as one own alias does
			// not require a discriminator for its extent.
			fNeedsTypeDiscriminators = true;
			if (ClassDef != null)
			{
				foreach (AliasDefinition aliasDefinition in ClassDef.Aliases)
				{
					TAliasDefinition alias = new TAliasDefinition(aliasDefinition.Name, SystemPersistenceMapper.EnsureTable(aliasDefinition.Table), aliasDefinition.ExtentRequiresDiscriminator, aliasDefinition.ContainsStartTime, aliasDefinition.ContainsStopTime, aliasDefinition.IsMainAlias);
					Aliases.Add(alias);
					fNeedsTypeDiscriminators = fNeedsTypeDiscriminators && alias.ExtentRequiresDiscriminator;
					// Alias names must be unique across the whole system mapper, not only within
					// this class.
					if (SystemPersistenceMapper.Aliases.Contains((Eco.Collections.IHashBaseElement)alias))
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_DuplicateAliasName, new object[] {alias.Name}));
					}
					SystemPersistenceMapper.Aliases.Add(alias);
					// An alias flagged as main always becomes the main alias; otherwise the first
					// alias stays main unless it lacks an id key and this one has one.
					if ((fMainAlias == null) || aliasDefinition.IsMainAlias || ((!fMainAlias.HasIdKey()) && alias.HasIdKey()))
						fMainAlias = alias;
					foreach (TypeDiscriminatorImplementation timpl in aliasDefinition.TypeDiscriminators)
					{
						TTypeDiscriminator td = FindTypeDiscriminator(this, timpl.Name);
						// Discriminator columns are created on the alias's table with the column
						// type of the discriminator's mapper.
						TBoldSQLColumnDescription tCol = EnsureColumn(this, alias, timpl.ColumnName, td.Mapper.ColumnType(0));
						TTypeDiscriminatorImplementation tDisImpl = new TTypeDiscriminatorImplementation(td, tCol, alias);
						alias.Discriminators.Add(tDisImpl);
					}
					foreach (KeyImplementation keyImpl in aliasDefinition.Keys)
					{
						TKeyDefinition keyDef = FindKeyDefinition(this, keyImpl.Name);
						String lstCols = "";
						// A key definition may be auto-increment on only one alias, which becomes
						// keyDef.AutoIncImpl.
						if ((keyImpl.AutoInc) && (keyDef.AutoIncImpl != null))
						{
							throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_DuplicateAutoIncImplForKeyDef, new object[] {keyDef.Name, alias.Name, keyDef.AutoIncImpl.Alias.Name}));
						}
						TKeyImplementation keyImplementation = new TKeyImplementation(keyImpl.Name, keyDef, alias, keyImpl.AutoInc);
						if (keyImpl.AutoInc)
							keyDef.AutoIncImpl = keyImplementation;
						for (int n = 0; n < keyImpl.KeyColumns.Count; n++)
						{
							String chType;
							// Id key columns take their SQL type from the id mapper, or its
							// auto-increment type when the mapper supports that; secondary key
							// columns take it from the matching single-column attribute mapper.
							if (keyDef.IsId)
							{
								if ((keyImplementation.AutoInc) && (IdMapper is IAutoIncIdMapper))
								{
									chType = ((IAutoIncIdMapper)IdMapper).ColumnTypeForAutoInc();
								}
								else
									chType = IdMapper.ColumnType(keyImplementation.KeyDefinition.KeyMappers, n);
							}
							else
								chType = ((ISingleColumnAttributemapping)keyDef.KeyMappers[n]).ColumnType(0);
							keyImplementation.KeyColumns.Add(new TColumnReference(alias, EnsureColumn(this, alias, keyImpl.KeyColumns[n], chType)));
							if (!SameStr(lstCols, ""))
								lstCols += ", ";
							lstCols += keyImpl.KeyColumns[n];
						}
						// Discriminator and constant columns named by the key implementation
						// become part of the key and are appended to its index column list.
						for (int n = 0; n < keyImpl.DiscriminatorColumns.Count; n++)
						{
							foreach (TTypeDiscriminatorImplementation timpl in alias.Discriminators)
							{
								if (SameStr(timpl.Column.SQLName, keyImpl.DiscriminatorColumns[n]))
								{
									keyImplementation.DiscriminatorColumns.Add(timpl);
									lstCols = lstCols + ", " + timpl.Column.SQLName;
								}
							}
						}
						foreach (ConstantColumnDefinition cd in keyImpl.ConstantColumns)
						{
							ISingleColumnAttributemapping stringMapper = SystemPersistenceMapper.SingleColumnAttributeMapperForName(cd.Signature, true);
							TConstantColumn cc = new TConstantColumn(alias, EnsureColumn(this, alias, cd.ColumnName, stringMapper.ColumnType(0)), cd.Value, stringMapper);
							keyImplementation.ConstantColumns.Add(cc);
							lstCols += ", " + cd.ColumnName;
						}
						// For id keys on aliases with a start-time column, the start time joins
						// the index, since a versioned table holds one row per version of each id.
						if (!SameStr(lstCols, ""))
						{
							if (alias.ContainsStartTime && keyDef.IsId)
								lstCols += ", " + BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME;
							alias.Table.EnsureIndex(lstCols, keyDef.IsId, true);
						}
					}
					if (alias.Keys.Count == 0)
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_AliasDefinesNoKeys, new object[] {ExpressionName, alias.Name}));
				}
			}
			// A class without own aliases keeps the superclass's main alias, and inherited aliases
			// are appended after the own ones.
			if ((fMainAlias == null) && (SuperClass != null))
				fMainAlias = SuperClass.fMainAlias;
			if (SuperClass != null)
			{
				foreach (TAliasDefinition t in SuperClass.Aliases)
					Aliases.Add(t);
			}
			// Start and stop aliases are recorded only for versioned classes, and idAliasRef ends
			// up as the last alias with an id key.
			foreach (TAliasDefinition t in Aliases)
			{
				if (Versioned)
				{
					if (t.ContainsStartTime)
						fStartTimeAlias = t;
					if (t.ContainsStopTime)
						fStopTimeAlias = t;
				}
				if (t.HasIdKey())
					idAliasRef = t;
				// Every other alias must join to the main alias. A join over a secondary key is
				// supported only as one plain column, because PMUpdate and PMDeleteOneAlias reach
				// such tables through a single-column IN subquery on the main table.
				if (!object.Equals(t, MainAlias))
				{
					TKeyJoinPair joinKey = MainAlias.FindJoinKey(t);
					if (joinKey == null)
					{
						throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_UnableToFindJoinToMainAlias, new object[] {t.Name, MainAlias.Name, ExpressionName, t.Name}));
					}
					if (!joinKey.Key2.KeyDefinition.IsId)
					{
						if (joinKey.Key2.KeyColumns.Count > 1 || joinKey.Key2.DiscriminatorColumns.Count > 0 || joinKey.Key2.ConstantColumns.Count > 0)
						{
							throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_UnsupportedComplexityInSecondaryKey, new object[] {ExpressionName, t.Name, joinKey.Key2.Name}));
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads members for ids of this exact class that share TimeStamp. Default mappers are read
		/// from one joined select per block, and custom mappers fetch for themselves afterwards.
		/// FetchMode 2 and 4 compare the stored values with ValueSpace and record mismatches in
		/// FailureList; any other mode copies the values into ValueSpace. Ids the database did not
		/// return are marked deleted, and link values that came back inexact are exactified at the
		/// end.
		/// </summary>
		internal void PMFetchMembers(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldMemberIndex[] MemberIdList, int FetchMode, BoldIdTranslationList TranslationList, Datablock FailureList, int TimeStamp)
		{
			IField[] ids;
			TInexactIdList requiresExactification = new TInexactIdList();
			TBoldMemberPersistenceMapperList defaultMembers = new TBoldMemberPersistenceMapperList();
			defaultMembers.OwnsEntries = false;
			TBoldMemberPersistenceMapperList customMembers = new TBoldMemberPersistenceMapperList();
			customMembers.OwnsEntries = false;
			IQuery query = Database.GetQuery();
			int blockSize = SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
			BoldObjectIdList missingIds = new BoldObjectIdList();
			try
			{
				BuildMemberFetchLists(MemberIdList, defaultMembers, customMembers, FetchMode);
				int memberIdCount = MemberIdList != null ? MemberIdList.Length : 0;
				// The select also runs with no default members when no member list was given, so
				// ids are still checked for existence.
				if (defaultMembers.Count > 0 || memberIdCount == 0)
				{
					TSelectQuery selectQuery = new TSelectQuery(SystemPersistenceMapper.SQLDataBaseConfig);
					// With FetchMode 2 and no member list, no member columns are selected, so the
					// query only shows which ids still exist.
					if (FetchMode != 2 || memberIdCount > 0)
					{
						for (int r = 0; r < defaultMembers.Count; r++)
							for (int c = 0; c < defaultMembers[r].ColumnReferences.Count; c++)
								selectQuery.Columns.Add(defaultMembers[r].ColumnReferences[c]);
					}
					if (Versioned)
						selectQuery.SetTimeStampCondition(TimeStamp, StartTimeAlias, StopTimeAlias);
					// missingIds starts as a copy of IdList and loses each id that a row comes
					// back for; what remains was not returned.
					missingIds.AddList(IdList);
					int lastIndex = IdList.Count - 1;
					for (int block = 0; block <= lastIndex / blockSize; block++)
					{
						int start = block * blockSize;
						int stop = Math.Min((block + 1) * blockSize - 1, lastIndex);
						// When IdList is empty, the loop still makes one pass because (-1) /
						// blockSize is 0; this check skips that pass's empty segment.
						if (stop >= start)
						{
							query.ClearParams();
							string sqlText = selectQuery.GenerateSql(GetIdListSegment(IdList, start, stop), null, IdMapper, true, idAliasRef, query);
							int fetchedCount = 0;
							query.AssignSqlText(sqlText);
							query.Open();
							while (!query.Eof)
							{
								fetchedCount++;
								ids = new IField[IdKey.KeyColumnCount];
								for (int r = 0; r < IdKey.KeyColumnCount; r++)
									ids[r] = query[r];
								// Ids are rebuilt from the first key columns with this mapper's
								// class id and the requested TimeStamp, then matched to the
								// requested instance in IdList; a row for an id that was not
								// requested raises EBoldInternal.
								BoldObjectId fetchedId = IdMapper.IdFromFields(ids, IdKey.KeyMappers, TopSortedIndex, TimeStamp);
								BoldObjectId id = IdList.IdById(fetchedId);
								if (id == null)
								{
									throw new EBoldInternal("%s.PMMultiPurposeRetrieveExactIdList: Database returned object we didn't ask for (ID: %s)", new object[] {GetType().Name, fetchedId.Key.ToString()}, EcoExceptionFlags.None);
								}
								int index = missingIds.IndexOf(id);
								if (index != -1)
									missingIds.RemoveAt(index);
								if (FetchMode == 2)
								{
									if (memberIdCount > 0 && !CompareFieldsForMembers(id, ValueSpace, query, defaultMembers, TranslationList))
										FailureList.GetEnsuredObjectContents(id);
								}
								else if (FetchMode == 4)
								{
									if (!CompareFieldsForMembers(id, ValueSpace, query, defaultMembers, TranslationList))
									{
										FailureList.GetEnsuredObjectContents(id);
										BoldLogHandler.BoldLog().Log(BoldPMConsts.sOptimisticLockingFailedOnTimeStamp);
										BoldLogHandler.BoldLog().LogFmt(BoldPMConsts.sFailureIDs, new object[] {ExpressionName, id.Key.ToString()}, default(Eco.Logging.LogType));
									}
								}
								else
								{
									ValuesFromFieldsByMemberList(ValueSpace.GetEnsuredObjectContents(id), requiresExactification, query, defaultMembers);
									// Objects read at a past timestamp, that is any TimeStamp
									// other than int.MaxValue, are made read-only in ValueSpace.
									if (Versioned && TimeStamp != int.MaxValue)
										ValueSpace.GetEnsuredObjectContents(id).IsReadOnly = true;
								}
								query.Next();
							}
							query.Close();
							BoldPMappers.BoldPMLogFmt(BoldPMConsts.sPMLogFetch, new object[] {fetchedCount, ExpressionName});
						}
					}
					// Missing ids count as deleted. Under FetchMode 2 the deletion is recorded
					// only in FailureList; otherwise the ValueSpace entry is marked deleted and
					// read-only.
					if (missingIds.Count > 0)
					{
						if (FetchMode == 2)
							BoldLogHandler.BoldLog().LogFmt(BoldPMConsts.sOptimisticLockingFailedOnMissing, new object[] {ExpressionName}, default(Eco.Logging.LogType));
						else
							BoldPMappers.BoldPMLogFmt(BoldPMConsts.sPMLogFetchMissing, new object[] {missingIds.Count, ExpressionName});
						for (int r = 0; r < missingIds.Count; r++)
						{
							BoldLogHandler.BoldLog().LogFmt(BoldPMConsts.sShortFailingIDs, new object[] {missingIds[r].Key.ToString()}, default(Eco.Logging.LogType));
							BoldContents contents;
							if (FetchMode == 2)
							{
								contents = FailureList.GetEnsuredObjectContents(missingIds[r]);
								contents.ExistenceState = BoldExistenceState.Deleted;
							}
							else
							{
								contents = ValueSpace.GetEnsuredObjectContents(missingIds[r]);
								contents.ExistenceState = BoldExistenceState.Deleted;
								contents.IsReadOnly = true;
							}
						}
					}
				}
				// Custom mappers run after the default select, once per mapper, for the whole
				// IdList.
				for (int r = 0; r < customMembers.Count; r++)
					customMembers[r].PMFetch(Database, IdList, ValueSpace, FetchMode, TranslationList, FailureList);
				if (requiresExactification.Count != 0)
				{
					BoldIdTranslationList translations = new BoldIdTranslationList();
					// Exactification uses the first id's timestamp; IdList cannot be empty here,
					// since requiresExactification only fills while rows are read.
					SystemPersistenceMapper.Exactify(Database, requiresExactification, translations, IdList[0].Timestamp);
					ValueSpace.ApplyTranslationList(translations);
				}
			}
			finally
			{
				Database.ReleaseQuery(query);
			}
		}

		/// <summary>
		/// Sends ids to the mappers of their own classes, one PMFetchMembers call per distinct
		/// class id. Each round takes the class of the first remaining id and splits off all ids of
		/// that class. For class ids [5, 7, 5, 9], the rounds fetch [5, 5], then [7], and the
		/// single id left for 9 is fetched after the loop.
		/// </summary>
		internal void PMFetchByClass(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldMemberIndex[] MemberIdList, int FetchMode, BoldIdTranslationList TranslationList, Datablock FailureList, int TimeStamp)
		{
			while (IdList.Count > 1)
			{
				BoldObjectIdList sameClassIds = new BoldObjectIdList();
				BoldObjectIdList otherIds = new BoldObjectIdList();
				sameClassIds.Add(IdList[0]);
				int classId = IdList[0].ClassId;
				for (int r = 1; r < IdList.Count; r++)
				{
					if (IdList[r].ClassId == classId)
						sameClassIds.Add(IdList[r]);
					else
						otherIds.Add(IdList[r]);
				}
				SystemPersistenceMapper.ObjectPersistenceMappers[classId].PMFetchMembers(Database, sameClassIds, ValueSpace, MemberIdList, FetchMode, TranslationList, FailureList, TimeStamp);
				IdList = otherIds;
			}
			if (IdList.Count == 1)
				SystemPersistenceMapper.ObjectPersistenceMappers[IdList[0].ClassId].PMFetchMembers(Database, IdList, ValueSpace, MemberIdList, FetchMode, TranslationList, FailureList, TimeStamp);
		}

		/// <summary>
		/// Sets Query to select the start-time column of the ids' rows whose start time lies
		/// between StartTime and EndTime, both ends included, so each value returned is a point
		/// where a version began.
		/// </summary>
		internal void ConfigureTimeStampQuery(IBoldDatabase Database, IQuery Query, BoldObjectIdList IdList, int StartTime, int EndTime, TBoldSQLNameSpace NameSpace)
		{
			TSelectQuery selectQuery = new TSelectQuery(SystemPersistenceMapper.SQLDataBaseConfig);
			selectQuery.AddAlias(StartTimeAlias);
			selectQuery.WhereClause.Add(BoldUtils.Format("%s >= %d", new object[] {BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME, StartTime}));
			selectQuery.WhereClause.Add(BoldUtils.Format("%s <= %d", new object[] {BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME, EndTime}));
			selectQuery.Columns.Add(StartTimeAlias.StartTimeColumn);
			Query.AssignSqlText(selectQuery.GenerateSql(IdList, null, IdMapper, true, MainAlias, Query));
		}

		/// <summary>
		/// Collects change points member by member: each requested member index is mapped to its
		/// mapper through the indexer, and that mapper adds its own points to ChangePoints. Nothing
		/// happens when Condition.MemberIds is null.
		/// </summary>
		internal void GetChangePoints2(IBoldDatabase Database, BoldObjectIdList IdList, BoldObjectIdList ChangePoints, ChangePointCondition Condition, TBoldSQLNameSpace NameSpace)
		{
			if (Condition.MemberIds != null)
			{
				int firstIndex = 0;
				int lastIndex;
				int i;
				for (lastIndex = (Condition.MemberIds!=null ? Condition.MemberIds.Length : 0) - 1, i = firstIndex; i <= lastIndex; i++)
					MemberPersistenceMappers[this[Condition.MemberIds[i]]].GetChangePoints(Database, IdList, ChangePoints, Condition, NameSpace);
			}
		}

		/// <summary>
		/// Appends to IdList the ids of objects matching Condition, which may be null or an
		/// AllInstancesCondition; other condition types throw. When the work goes to the subclasses
		/// instead, each subclass applies MaxAnswers and Offset on its own, so the combined list
		/// may hold more than MaxAnswers ids.
		/// </summary>
		internal void PMFetchByCondition(IBoldDatabase Database, BoldObjectIdList IdList, AbstractCondition Condition, int MaxAnswers, int Offset)
		{
			// with abstract members or without own aliases the direct subclasses are fetched instead
			if ((HasAbstractMembers) || (Aliases.Count == 0))
			{
				for (int i = 0; i < DirectSubClasses.Count; i++)
					DirectSubClasses[i].PMFetchByCondition(Database, IdList, Condition, MaxAnswers, Offset);
			}
			else if (Condition == null || Condition is AllInstancesCondition)
			{
				IQuery db;
				TSelectQuery q;
				db = Database.GetQuery();
				q = new TSelectQuery(SystemPersistenceMapper.SQLDataBaseConfig);
				try
				{
					q.AddAliases(Aliases);
					int version;
					// A null condition reads the current version, int.MaxValue; otherwise the
					// condition's version is used both for the time filter and as the timestamp of
					// the ids read.
					if (Condition != null)
						version = Condition.Version;
					else
						version = int.MaxValue;
					if (Versioned)
						q.SetTimeStampCondition(version, StartTimeAlias, StopTimeAlias);
					// add type conditions to only select the objects with the type of this class
					if (fNeedsTypeDiscriminators)
					{
						q.CollectDiscriminators();
						foreach (TTypeDiscriminatorImplementation ti in q.TypeDiscriminatorImplementations)
						{
							// Each discriminator column is limited to the values of this class and
							// all its descendants, giving a condition such as ALIAS.COL IN ('A',
							// 'B').
							String valsSql = DiscriminatorValueList(ti);
							q.WhereClause.Add(BoldUtils.Format("%s.%s IN (%s)", new object[] {ti.Alias.Name, ti.Column.SQLName, valsSql}));
						}
					}
					db.AssignSqlText(q.GenerateSql(null, null, IdMapper, true, null, db));
					FetchObjectIds(Database, IdList, db, version, MaxAnswers, Offset, q.TypeDiscriminatorImplementations);
					BoldPMappers.BoldPMLogFmt(BoldPMConsts.sPMLogFetchIDs, new object[] {IdList.Count, ExpressionName});
				}
				finally
				{
					Database.ReleaseQuery(db);
				}
			}
			else
			{
				throw new EcoException(BoldPMConsts.sUnknownConditionType, new object[] {Condition.GetType().Name}, EcoExceptionFlags.None);
			}
		}

		/// <summary>
		/// Copies IdList[start] through IdList[stop], both inclusive, into a new list; when stop is
		/// below start the result is empty. Both indices must lie within IdList.
		/// </summary>
		public BoldObjectIdList GetIdListSegment(BoldObjectIdList IdList, int start, int stop)
		{
			int lastIndex;
			int j;
			BoldObjectIdList result = new BoldObjectIdList();
			BoldMemberIndex count = start;
			lastIndex = stop;
			j = count;
			if ((lastIndex>=j))
			{
				lastIndex++;
				do
				{
					result.Add(IdList[j]);
					j++;
				}
				while (j != lastIndex);
      
			}
			return result;
		}

		///<summary>
		/// Gets the IdMapper for the class.
		/// </summary>
		[Browsable(false)]
		public IKeyMapper IdMapper
		{
			// A class without its own id mapper asks its superclass, recursively, and caches the
			// answer in fIdMapper once one is found; a null answer is not cached, so that lookup
			// repeats.
			get { IKeyMapper idMapper = fIdMapper;
				if ((idMapper == null) && (SuperClass != null))
				{
					idMapper = SuperClass.IdMapper;
					if (idMapper != null)
						fIdMapper = idMapper;
				}
				return idMapper; }
		}

		/// <summary>
		/// SystemPersistenceMapper.ObjectPersistenceMappers must already hold the superclass's
		/// mapper at its TopSortedIndex, so mappers have to be built superclass first; the new
		/// mapper registers itself as a direct subclass of it. Member mappers are built only when a
		/// class definition is given. When the system uses timestamps, a timestamp member with
		/// member index -2 is appended after all the others.
		/// </summary>
		public TBoldObjectPersistenceMapper(TMoldClass MoldClass, IClass UmlClass, ClassDefinition classDef, TBoldSystemPersistenceMapper Owner)
		{
			fIsLinkClass = MoldClass.Association != null;
			fAbstract = ((IEcoClassifier) UmlClass.EcoClass).IsAbstract;
			fMemberPersistenceMappers = new TBoldMemberPersistenceMapperList();
			fDirectSubClasses = new TBoldObjectPersistenceMapperList();
			fSystemPersistenceMapper = Owner;
			fExpressionName = MoldClass.Name;
			fTopSortedIndex = MoldClass.TopSortedIndex;
			fLinkClassRole1 = -1;
			fLinkClassRole2 = -1;
			if (MoldClass.Versioned)
				fVersioned = true;
			// A versioned class requires a versioned superclass.
			if ((MoldClass.Versioned) && (MoldClass.SuperClass != null) && (!MoldClass.SuperClass.Versioned))
			{
				throw new EcoException(BoldPMConsts.sSuperClassNotVersioned, new object[] {MoldClass.Name, MoldClass.SuperClass.Name}, EcoExceptionFlags.None);
			}
			if (MoldClass.SuperClass != null)
			{
				fSuperClass = SystemPersistenceMapper.ObjectPersistenceMappers[MoldClass.SuperClass.TopSortedIndex];
				if (fSuperClass == null)
				{
					throw new EcoException(BoldPMConsts.sSuperClassNotPersistent, new object[] {MoldClass.Name, MoldClass.SuperClass.Name}, EcoExceptionFlags.None);
				}
				SuperClass.fHasSubClasses = true;
				SuperClass.DirectSubClasses.Add(this);
			}
			if (classDef != null)
				CreateMemberMappers(MoldClass, UmlClass, classDef);
			optimisticLockingMode = MoldClass.EffectiveOptimisticLocking;
			// Timestamp optimistic locking needs the system-wide timestamp support.
			if (optimisticLockingMode == TBoldOptimisticLockingMode.bolmTimeStamp && !SystemPersistenceMapper.UseTimestamp)
			{
				throw new EcoException(BoldPMConsts.sInvalidLockingModeTimeStamp, new object[] {ExpressionName}, EcoExceptionFlags.None);
			}
			if (SystemPersistenceMapper.UseTimestamp)
				MemberPersistenceMappers.Add(new TBoldTimeStampMember(null, MoldClass, this, -2, null));
		}

		/// <summary>
		/// Releases the member mapper list through BoldUtils.FreeAndNil on the first call only;
		/// Disposed_ makes later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Object mappers = fMemberPersistenceMappers;
				BoldUtils.FreeAndNil(ref mappers);
				fMemberPersistenceMappers = mappers as TBoldMemberPersistenceMapperList;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// True when ObjectPMapper is this mapper or one of its ancestors, found by walking the
		/// SuperClass chain upward.
		/// </summary>
		public bool BoldIsA(TBoldObjectPersistenceMapper ObjectPMapper)
		{
			bool result;
			if (object.Equals(this, ObjectPMapper))
				result = true;
			else if (fSuperClass == null)
					result = false;
				else
					result = fSuperClass.BoldIsA(ObjectPMapper);
			return result;
		}

		/// <summary>
		/// Returns the closest mapper that both this one and ObjectPMapper descend from. That is
		/// one of the two when one descends from the other, and otherwise the ancestor
		/// SuperClass.FindMapperAncestor finds. For Car and Truck mappers both directly under
		/// Vehicle, Car.LeastCommonSuperMapper(Truck) returns Vehicle.
		/// </summary>
		public TBoldObjectPersistenceMapper LeastCommonSuperMapper(TBoldObjectPersistenceMapper ObjectPMapper)
		{
			TBoldObjectPersistenceMapper result;
			if (BoldIsA(ObjectPMapper))
				result = ObjectPMapper;
			else if (ObjectPMapper.BoldIsA(this))
					result = this;
				else
					result = SuperClass.FindMapperAncestor(ObjectPMapper);
			return result;
		}

		/// <summary>
		/// With an explicit member list, only the listed members are sorted into the two lists,
		/// delayed-fetch members included. Without one, every mapper that is not delayed-fetch is
		/// sorted. Custom-fetch members go to CustomFetchMemberList and the rest to
		/// DefaultFetchMemberList.
		/// </summary>
		public void BuildMemberFetchLists(BoldMemberIndex[] MemberIdList, TBoldMemberPersistenceMapperList DefaultFetchMemberList, TBoldMemberPersistenceMapperList CustomFetchMemberList, int FetchMode)
		{
			FetchListState state = new FetchListState();
			state.CustomFetchMemberList = CustomFetchMemberList;
			state.DefaultFetchMemberList = DefaultFetchMemberList;
			state.MemberIdList = MemberIdList;
			if ((state.MemberIdList == null ? 0 : state.MemberIdList.Length) > 0)
			{
				for (int k = 0; k < state.MemberIdList.Length; k++)
					PopulateFetchList(ref state, MemberPersistenceMappers[this[state.MemberIdList[k]]]);
			}
			else
			{
				for (int k = 0; k < MemberPersistenceMappers.Count; k++)
					PopulateFetchList(ref state, MemberPersistenceMappers[k]);
			}
		}

		/// <summary>
		/// Returns the member indices recorded for KeyDef in memberIndexListsByKey, or null when
		/// there is no entry; PMCreateOneAlias builds secondary key values from these members.
		/// </summary>
		public ArrayList MemberIndexListForKeyDefinition(TKeyDefinition KeyDef)
		{
			return (ArrayList)memberIndexListsByKey[KeyDef];
		}

		/// <summary>
		/// Creates storage in this order: the id mapper's storage, only in the class that
		/// introduced it, then InitializeAutoIncField for each auto-increment key on any alias,
		/// inherited ones included, then each member mapper's storage.
		/// </summary>
		public void CreatePersistentStorage(IBoldDatabase Database)
		{
			if (IntroducesIdMapper)
			{
				IdMapper.InitializeDatabase(Database);
				if (IdMapper is IAutoIncIdMapper)
				{
					foreach (TAliasDefinition tAliasDefinition in Aliases)
					{
						String tblName, colName;
						foreach (TKeyImplementation timpl in tAliasDefinition.Keys)
						{
							if (timpl.AutoInc)
							{
								tblName = timpl.Alias.Table.SQLName;
								colName = timpl.KeyColumns[0].Column.SQLName;
								((IAutoIncIdMapper)(IdMapper)).InitializeAutoIncField(tblName, colName, Database);
							}
						}
					}
				}
			}
			int firstIndex = 0;
			int lastIndex = MemberPersistenceMappers.Count - 1;
			int i = firstIndex;
			if (lastIndex>=i)
			{
				lastIndex++;
				do
				{
					if (MemberPersistenceMappers[i] != null)
						MemberPersistenceMappers[i].CreatePersistentStorage(Database);
					i++;
				}
				while (i != lastIndex);
			}
		}

		/// <summary>
		/// Adds the id mapper's script only in the top class that has an id mapper, so a mapper
		/// shared down the tree is scripted once; then each member mapper adds its own script.
		/// </summary>
		public virtual void GenerateDatabaseScript(StringCollection Script)
		{
			if (IdMapper != null)
			{
				//only do this for top class(es)
				if (SuperClass == null || SuperClass.IdMapper == null)
					IdMapper.InitializeDatabaseScript(Script);
			}
			int firstIndex = 0;
			int lastIndex = MemberPersistenceMappers.Count - 1;
			int i = firstIndex;
			if (lastIndex>=i)
			{
				lastIndex++;
				do
				{
					if (MemberPersistenceMappers[i] != null)
						MemberPersistenceMappers[i].GenerateDatabaseScript(Script);
					i++;
				}
				while (i != lastIndex);
			}
		}

		/// <summary>
		/// Inserts new objects into every alias table. Aliases whose id key is auto-increment are
		/// inserted first, because that insert records in TranslationList the id the database
		/// assigned, and the other aliases then write that id through TranslateToNewId. Custom
		/// member mappers run after all rows exist.
		/// </summary>
		public void PMCreate(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldIdTranslationList TranslationList, int CurrentTimeStamp)
		{
			CreateState state = new CreateState();
			state.CurrentTimeStamp = CurrentTimeStamp;
			state.TranslationList = TranslationList;
			state.ValueSpace = ValueSpace;
			state.IdList = IdList;
			state.Database = Database;
			IExecQuery qry = state.Database.GetExecQuery();
			try
			{
				if (IdKey.IsAutoInc)
				{
					foreach (TAliasDefinition tAlias in Aliases)
					{
						if (tAlias.HasIdKey() && tAlias.IdKey.AutoInc)
						{
							PMCreateOneAlias(ref state, this, tAlias, qry);
						}
					}
				}
				foreach (TAliasDefinition tAlias in Aliases)
				{
					if (!(tAlias.HasIdKey() && tAlias.IdKey.AutoInc))
					{
						PMCreateOneAlias(ref state, this, tAlias, qry);
					}
				}
			}
			finally
			{
				state.Database.ReleaseExecQuery(qry);
			}

			for (int j = 0; j < MemberPersistenceMappers.Count; j++)
			{
				TBoldMemberPersistenceMapper m = MemberPersistenceMappers[j];
				if (m != null && m.IsStoredInObject && m.CustomCreateUpDate)
					m.PMCreate(state.Database, state.IdList, state.ValueSpace, state.TranslationList);
			}
		}

		/// <summary>
		/// Deletes objects, or, for versioned classes, only ends their current versions. Embedded
		/// links are read from the old rows first, while those rows still exist. Custom mappers
		/// delete their data before the rows go. Then, block by block, the non-main aliases are
		/// cleared before the main alias, because aliases without an id key find their rows through
		/// a subquery on the main alias's table. Every id is finally translated to null.
		/// </summary>
		public void PMDelete(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, Datablock Old_Values, BoldIdTranslationList TranslationList, int CurrentTimeStamp)
		{
			if (Old_Values != null)
				FetchEmbeddedLinks(Database, IdList, Old_Values);
			if (Versioned)
				CloseVersions(Database, IdList, CurrentTimeStamp);
			else
			{
				for (int i = 0; i < MemberPersistenceMappers.Count; i++)
				{
					TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[i];
					if (memberMapper != null && memberMapper.CustomCreateUpDate)
						memberMapper.PMDelete(Database, IdList, ValueSpace, TranslationList);
				}
				BoldObjectIdList idSegement;
				int blockSize = SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
				IExecQuery qry = Database.GetExecQuery();
				try
				{
					int lastIndex = IdList.Count - 1;
					for (int j = 0; j <= lastIndex / blockSize; j++)
					{
						idSegement = GetIdListBlock(IdList, j, blockSize);
						foreach (TAliasDefinition tAlias in Aliases)
						{
							if (!object.Equals(tAlias, MainAlias))
								PMDeleteOneAlias(this, tAlias, idSegement, qry);
						}
						PMDeleteOneAlias(this, MainAlias, idSegement, qry);
					}
					for (int i = 0; i < IdList.Count; i++)
						TranslationList.AddTranslation(IdList[i], null);
				}
				finally
				{
					Database.ReleaseExecQuery(qry);
				}
			}
		}

		/// <summary>
		/// Fetches ids whose class may vary by grouping them per mapper and calling
		/// PMFetchExactIDList on each group. When several ids ask for one member, it first tries
		/// the least common super mapper of all of them. If that mapper knows the member and the
		/// member's mapper supports polymorphic fetch, all ids go in one call. Otherwise each round
		/// takes the mapper of the first remaining id and collects every id of that exact mapper.
		/// </summary>
		public virtual void PMFetchPolymorphIdList(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldMemberIndex[] MemberIdList, int FetchMode, BoldIdTranslationList TranslationList)
		{
			int j;
			BoldObjectIdList IdListCopy = IdList.Clone();
			TBoldObjectPersistenceMapper targetMapper;
			BoldObjectIdList IdListtoFetch;
			try
			{
				while (IdListCopy.Count > 0)
				{
					IdListtoFetch = new BoldObjectIdList();
					try
					{
						targetMapper = MapperForId(this, IdListCopy[0]);
						if (IdListCopy.Count > 1 && MemberIdList != null)
						{
							if (MemberIdList.Length == 1)
							{
								for (j = 1; j < IdListCopy.Count; j++)
								{
									TBoldObjectPersistenceMapper nextMapper = MapperForId(this, IdListCopy[j]);
									targetMapper = targetMapper.LeastCommonSuperMapper(nextMapper);
								}
								// clsIndex is -1 when the common mapper has no mapper for the
								// member.
								int clsIndex = targetMapper[MemberIdList[0]];
								// the member may be unknown to the common mapper
								if (clsIndex != -1)
								{
									TBoldMemberPersistenceMapper m = targetMapper.MemberPersistenceMappers[clsIndex];
									if (m.SupportsPolymorphicFetch)
									{
										IdListtoFetch.AddList(IdListCopy);
										IdListCopy.Clear();
									}
								}
								// If the polymorphic fetch did not apply, the group falls back to
								// the first id's own mapper.
								if (IdListtoFetch.Count == 0)
								{
									targetMapper = MapperForId(this, IdListCopy[0]);
								}
							}
						}
						// Every id of targetMapper's exact class is pulled out of the remaining
						// list; j advances only when nothing was removed, since RemoveAt shifts
						// the next id into slot j.
						j = 0;
						while (j < IdListCopy.Count)
						{
							if (object.Equals(MapperForId(this, IdListCopy[j]), targetMapper))
							{
								IdListtoFetch.Add(IdListCopy[j]);
								IdListCopy.RemoveAt(j);
							}
							else
								j++;
						}
						targetMapper.PMFetchExactIDList(Database, IdListtoFetch, ValueSpace, MemberIdList, FetchMode, TranslationList);
					}
					finally
					{
						TObjectHelper.Free(IdListtoFetch);
					}
				}
			}
			finally
			{
				TObjectHelper.Free(IdListCopy);
			}
		}

		/// <summary>
		/// Fetches members for ids of this mapper's class. For versioned classes the ids are split
		/// by timestamp: ids with the first id's timestamp are fetched together, and the rest go to
		/// a recursive call, which splits them again by its own first timestamp. For timestamps
		/// [10, 10, 7, 3], the first call recurses on [3, 7] and then fetches the two at 10.
		/// </summary>
		public void PMFetchExactIDList(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, BoldMemberIndex[] MemberIdList, int FetchMode, BoldIdTranslationList TranslationList)
		{
			// An empty list returns at once, since the rest reads IdList[0].
			if (IdList.Count == 0)
				return;
			int j;
			int timeStamp = IdList[0].Timestamp;
			BoldObjectIdList oldVersionList;
			BoldObjectIdList theSelection;
			// objects with another version than the first are fetched separately
			if (Versioned && IdList.Count > 1)
			{
				oldVersionList = new BoldObjectIdList();
				theSelection = new BoldObjectIdList();
				for (j = IdList.Count - 1; j >= 0; j--)
					if (IdList[j].Timestamp == timeStamp)
						theSelection.Add(IdList[j]);
					else
						oldVersionList.Add(IdList[j]);
			}
			else
			{
				theSelection = IdList;
				oldVersionList = null;
			}
			try
			{
				if (oldVersionList != null)
					if (oldVersionList.Count > 0)
						PMFetchExactIDList(Database, oldVersionList, ValueSpace, MemberIdList, FetchMode, TranslationList);
				// The selection is fetched after any other versions, at the first id's timestamp.
				PMFetchMembers(Database, theSelection, ValueSpace, MemberIdList, FetchMode, TranslationList, null, timeStamp);
			}
			finally
			{
				if (oldVersionList != null)
				{
					TObjectHelper.Free(oldVersionList);
					TObjectHelper.Free(theSelection);
				}
			}
		}

		/// <summary>
		/// Versioned classes write a new version through PMUpdateVersioned. Otherwise each alias
		/// gets one UPDATE per object that sets the dirty members mapped to that alias. All
		/// statements run inside one SQL batch, which is failed on any exception. Custom mappers
		/// update after the batch ends.
		/// </summary>
		public void PMUpdate(IBoldDatabase Database, BoldObjectIdList IdList, Datablock ValueSpace, Datablock Old_Values, BoldIdTranslationList TranslationList, int CurrentTimeStamp)
		{
			if (Versioned)
				PMUpdateVersioned(Database, IdList, ValueSpace, TranslationList, CurrentTimeStamp);
			else
			{
				if (Old_Values != null)
					FetchEmbeddedLinks(Database, IdList, Old_Values);
				IExecQuery q = Database.GetExecQuery();
				StringCollection updateSQL = new StringCollection();
				try
				{
					q.StartSqlBatch();
					try
					{
						foreach (TAliasDefinition alias in Aliases)
						{
							for (int i = 0; i < IdList.Count; i++)
							{
								BoldContents content = ValueSpace.GetObjectContents(IdList[i]);
								TBoldMemberPersistenceMapperList members = new TBoldMemberPersistenceMapperList();
								members.OwnsEntries = false;
								for (int j = 0; j < MemberPersistenceMappers.Count; j++)
								{
									TBoldMemberPersistenceMapper t = MemberPersistenceMappers[j];
									// Only members stored in the object, dirty, not assigned by
									// the database and not custom-written take part. Key columns
									// cannot be changed: a dirty embedded single link that is part
									// of a key is left out, and any other key member throws.
									if (t != null && object.Equals(t.Alias, alias) && t.IsStoredInObject && !t.IsDbAssigned && !t.CustomCreateUpDate && t.IsDirty(content))
									{
										if (t.IsPartOfKey)
										{
											if (!(t is TBoldEmbeddedSingleLinkDefaultMapper))
											{
												throw new Exception(BoldUtils.Format(BoldPMConsts.sTriedUpdateColumnMappedAsKey, new object[] {ExpressionName, t.ExpressionName}));
											}
										}
										else
										{
											members.Add(t);
										}
									}
								}
								if (members.Count > 0)
								{
									StringCollection updList = new StringCollection();
									// The format names the column twice through %0:s, giving COL =
									// :COL, so each parameter is named after its column.
									for (int n = 0; n < members.Count; n++)
										for (int k = 0; k < members[n].ColumnReferences.Count; k++)
											updList.Add(BoldUtils.Format("%s = :%0:s", new object[] {members[n].ColumnReferences[k].Column.SQLName}));
									q.ClearParams();
									updateSQL.Clear();
									updateSQL.Add(BoldUtils.Format("UPDATE %s", new object[] {alias.Table.SQLName}));
									updateSQL.Add(BoldUtils.Format("SET %s", new object[] {BoldUtils.BoldSeparateStringCollection(updList, ", ", "", "")}));
									updList = new StringCollection();
									TKeyImplementation keyImpl;
									// Aliases with an id key are matched by the object's
									// translated id. Others are reached through the main alias,
									// selecting rows whose join column is among the main table's
									// join values for that id. Constant and discriminator columns
									// of the key used are added as equality conditions.
									if (alias.HasIdKey())
									{
										updList.Add(IdMapper.IdToWhereFragment(TranslationList.TranslateToNewId(IdList[i]), q, alias.IdKey.KeyColumns.CreateStringCollection(AliasMode.SkipAlias)));
										keyImpl = alias.IdKey;
									}
									else
									{
										TKeyJoinPair jpair = MainAlias.FindJoinKey(alias);
										String idWhereFragment = IdMapper.IdToWhereFragment(TranslationList.TranslateToNewId(IdList[i]), q, MainAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.SkipAlias));
										updList.Add(BoldUtils.Format("(%s IN (SELECT %s FROM %s WHERE %s))", new object[] {jpair.Key2.KeyColumns[0].Column.SQLName, jpair.Key1.KeyColumns[0].Column.SQLName, MainAlias.Table.SQLName, idWhereFragment}));
										keyImpl = jpair.Key2;
									}
									foreach (TConstantColumn cc in keyImpl.ConstantColumns)
									{
										updList.Add(BoldUtils.Format("%s = :%0:s", new object[] {cc.Column.SQLName}));
										cc.Mapper.StringToParameter(cc.Value, q.ParamByName(cc.Column.SQLName));
									}
									foreach (TTypeDiscriminatorImplementation tdi in keyImpl.DiscriminatorColumns)
									{
										SetDiscriminatorParameter(tdi, q);
										updList.Add(BoldUtils.Format("%s = :%0:s", new object[] {tdi.Column.SQLName}));
									}
									updateSQL.Add(BoldUtils.Format("WHERE %s", new object[] {BoldUtils.BoldSeparateStringCollection(updList, " AND ", "", "")}));
									q.AssignSqlText(BoldUtils.StringCollectionToString(updateSQL));
									// Member values are bound after the SQL text is assigned, each
									// member mapper setting its own parameters.
									ValuesToParamsByMemberList(IdList[i], ValueSpace, q, members, TranslationList, CurrentTimeStamp);
									q.ExecSql();
								}
							}
						}
						q.EndSqlBatch();
					}
					catch (Exception)
					{
						q.FailSqlBatch();
						throw;
					}
				}
				finally
				{
					Database.ReleaseExecQuery(q);
				}
				for (int k = 0; k < MemberPersistenceMappers.Count; k++)
				{
					TBoldMemberPersistenceMapper m = MemberPersistenceMappers[k];
					if (m != null && m.IsStoredInObject && m.CustomCreateUpDate)
						m.PMUpdate(Database, IdList, ValueSpace, TranslationList);
				}
			}
		}

		/// <summary>
		/// Lets each mapper in MemberList read its value from the current DataSet row into
		/// ObjContents, passing along RequiresExactification, which PMFetchMembers later
		/// exactifies.
		/// </summary>
		public void ValuesFromFieldsByMemberList(BoldContents ObjContents, TInexactIdList RequiresExactification, IDataSet DataSet, TBoldMemberPersistenceMapperList MemberList)
		{
			int firstIndex = 0;
			int lastIndex = MemberList.Count - 1;
			int j = firstIndex;
			if (lastIndex>=j)
			{
				lastIndex++;
				do
				{
					MemberList[j].ValueFromQuery(ObjContents, RequiresExactification, DataSet);
					j++;
				}
				while (j != lastIndex);
			}
		}

		/// <summary>
		/// Lets each mapper in memberList set its query parameters from the object's contents in
		/// ValueSpace, with TranslationList and CurrentTimeStamp passed through.
		/// </summary>
		public void ValuesToParamsByMemberList(BoldObjectId Id, Datablock ValueSpace, IExecQuery Query, TBoldMemberPersistenceMapperList memberList, BoldIdTranslationList TranslationList, int CurrentTimeStamp)
		{
			int firstIndex = 0;
			int lastIndex = memberList.Count - 1;
			int j = firstIndex;
			if (lastIndex>=j)
			{
				lastIndex++;
				do
				{
					memberList[j].ValueToQuery(ValueSpace.GetObjectContents(Id), ValueSpace, Query, TranslationList, CurrentTimeStamp);
					j++;
				}
				while (j != lastIndex);
			}
		}

		/// <summary>
		/// Maps a member index to a position in MemberPersistenceMappers. Non-negative indexes
		/// inside fMemberIndexMapping use that table. Negative ones, like the timestamp member's
		/// -2, are found by scanning the mappers for that MemberIndex. Any other index, or a scan
		/// with no match, gives -1.
		/// </summary>
		public int GetMemberMapperIndexByMemberIndex([In] BoldMemberIndex MemberIndex)
		{
			int j, mapperIndex, lastIndex;
			if (MemberIndex >= 0 && MemberIndex < (fMemberIndexMapping!=null ? fMemberIndexMapping.Length : 0))
			{
				mapperIndex = fMemberIndexMapping[MemberIndex];
			}
			else if (MemberIndex < 0)
			{
				mapperIndex = -1;
				int firstIndex = 0;
				lastIndex = MemberPersistenceMappers.Count - 1;
				j = firstIndex;
				if (lastIndex>=j)
				{
					lastIndex++;
					do
					{
						if (MemberPersistenceMappers[j].MemberIndex == MemberIndex)
						{
							mapperIndex = j;
							break;
						}
						j++;
					}
					while (j != lastIndex);
				}
			}
			else
				mapperIndex = -1;
			return mapperIndex;
		}

		/// <summary>
		/// Returns the key mapper set up for KeyDef in InitializeFromDefinition, or null for the id
		/// key, auto-increment keys and keys it does not know.
		/// </summary>
		public IKeyMapper GetKeyMapperForKeyDefinition(TKeyDefinition KeyDef)
		{
			return (IKeyMapper)fKeyDefToMapper[KeyDef];
		}

    [Browsable(false)]
    public string ExpressionName
    {
      get
      {
        return fExpressionName;
      }
    }

    [Browsable(false)]
    public bool HasSubClasses
    {
      get
      {
        return fHasSubClasses;
      }
    }

    [Browsable(false)]
    public bool IsLinkClass
    {
      get
      {
        return fIsLinkClass;
      }
    }

    /// <summary>
    /// Null unless this is a link class.
    /// </summary>
    [Browsable(false)]
    public TBoldMemberPersistenceMapper LinkClassRole1
    {
      get
      {
        return GetLinkClassRole1();
      }
    }

    [Browsable(false)]
    public TBoldMemberPersistenceMapper LinkClassRole2
    {
      get
      {
        return GetLinkClassRole2();
      }
    }

    [Browsable(false)]
    public TAliasDefinition MainAlias
    {
      get
      {
        return fMainAlias;
      }
    }

    /// <summary>
    /// Indexer form of GetMemberMapperIndexByMemberIndex; -1 means the member has no mapper here.
    /// </summary>
    [IndexerName("MemberMapperIndexByMemberIndex")]
    [Browsable(false)]
    public int this[[In] BoldMemberIndex MemberIndex]
    {
      get
      {
        int result = GetMemberMapperIndexByMemberIndex(MemberIndex);
        return result;
      }
    }

    [Browsable(false)]
    public TBoldMemberPersistenceMapperList MemberPersistenceMappers
    {
      get
      {
        return fMemberPersistenceMappers;
      }
    }

    [Browsable(false)]
    public TBoldObjectPersistenceMapper SuperClass
    {
      get
      {
        return fSuperClass;
      }
    }

    [Browsable(false)]
    public TBoldObjectPersistenceMapperList DirectSubClasses
    {
      get
      {
        return fDirectSubClasses;
      }
    }

    [Browsable(false)]
    public TBoldSystemPersistenceMapper SystemPersistenceMapper
    {
      get
      {
        return fSystemPersistenceMapper;
      }
    }

    [Browsable(false)]
    public int TopSortedIndex
    {
      get
      {
        return fTopSortedIndex;
      }
    }

    /// <summary>
    /// Set in the constructor from the class model.
    /// </summary>
    [Browsable(false)]
    public bool Versioned
    {
      get
      {
        return fVersioned;
      }
    }

    /// <summary>
    /// Own aliases first, then inherited ones, once InitializeFromDefinition has run.
    /// </summary>
    [Browsable(false)]
    public TAliasCollection Aliases
    {
      get
      {
        return fAliases;
      }
    }

    [Browsable(false)]
    public TTypeDiscriminatorCollection TypeDiscriminators
    {
      get
      {
        return fTypeDiscriminators;
      }
    }

    [Browsable(false)]
    public TKeyDefinitionCollection KeyDefinitions
    {
      get
      {
        return fKeyDefinitions;
      }
    }

    /// <summary>
    /// The class's own id key, or the superclass's when it defines none; null until
    /// InitializeFromDefinition sets it.
    /// </summary>
    [Browsable(false)]
    public TKeyDefinition IdKey
    {
      get
      {
        return fIdKey;
      }
    }

    [Browsable(false)]
    public bool IsAbstract
    {
      get
      {
        return fAbstract;
      }
    }

    [Browsable(false)]
    public TAliasDefinition StartTimeAlias
    {
      get
      {
        return fStartTimeAlias;
      }
    }

    [Browsable(false)]
    public TAliasDefinition StopTimeAlias
    {
      get
      {
        return fStopTimeAlias;
      }
    }

    /// <summary>
    /// Reads hasAbstractMembersFlag, which this class never sets itself; PMFetchByCondition uses it
    /// to hand the work to subclasses.
    /// </summary>
    [Browsable(false)]
    public bool HasAbstractMembers
    {
      get
      {
        return hasAbstractMembersFlag;
      }
    }

    [Browsable(false)]
    public bool IntroducesIdMapper
    {
      get
      {
        return fIntroducesIdMapper;
      }
    }

    /// <summary>
    /// Other code sets this; the mapper only stores it.
    /// </summary>
    [Browsable(false)]
    public StaticDependencyEquivalenceGroup EquivalenceGroup
    {
      get
      {
        return fEquivalenceGroup;
      }
      set { fEquivalenceGroup = value; }
    }

    [Browsable(false)]
    public bool HasEmbeddedSingleLinks
    {
      get
      {
        return fHasEmbeddedSingleLinks;
      }
    }

    /// <summary>
    /// Other code sets this; the mapper only stores it.
    /// </summary>
    [Browsable(false)]
    public bool HasSecondaryKeyLinks
    {
      get
      {
        return fHasSecondaryKeyLinks;
      }
      set { fHasSecondaryKeyLinks = value; }
    }

    /// <summary>
    /// Walks down from Mapper and collects the first descendant on each branch that has more
    /// aliases than RootMapper, since that mapper's extra tables can show that an object belongs to
    /// it. A branch that ends in a leaf without extra aliases leaves the type undeterminable and
    /// throws.
    /// </summary>
    private static void CollectExtendingMappers(ref ExtentSearchState State, TBoldObjectPersistenceMapper RootMapper, TBoldObjectPersistenceMapper Mapper)
    {
      if (Mapper.Aliases.Count > RootMapper.Aliases.Count)
      {
        State.ExtendingMappers.Add(Mapper);
      }
      else
      {
        if (Mapper.DirectSubClasses.Count == 0)
        {
          throw new InvalidMappingException(BoldUtils.Format(BoldPMConsts.sInvalidMapping_TypeInformationAbsent, new object[] { Mapper.ExpressionName, Mapper.SuperClass.ExpressionName, State.IdList.CommaSeparatedIdList() }));
        }

        for (int i = 0; i < Mapper.DirectSubClasses.Count; i++)
          CollectExtendingMappers(ref State, RootMapper, Mapper.DirectSubClasses[i]);
      }
    }

    /// <summary>
    /// Searches this mapper, then each ancestor in turn, and returns the first key definition with
    /// the name, or null.
    /// </summary>
    private static TKeyDefinition FindKeyDefinition(TBoldObjectPersistenceMapper Mapper, String Name)
    {
      TBoldObjectPersistenceMapper l = Mapper;
      TKeyDefinition keyDefinition = null;
      while (keyDefinition == null && l != null)
      {
        keyDefinition = l.KeyDefinitions[Name];
        l = l.SuperClass;
      }
      return keyDefinition;
    }

    /// <summary>
    /// Creates or reuses the named column on the alias's table through the system mapper.
    /// </summary>
    private static TBoldSQLColumnDescription EnsureColumn(TBoldObjectPersistenceMapper Mapper, TAliasDefinition Alias, String ColumnName, String ColumnType)
    {
      return Mapper.SystemPersistenceMapper.EnsureColumn(Alias.Table, ColumnName, ColumnType, false, "");
    }

    /// <summary>
    /// Searches this mapper, then each ancestor in turn, and returns the first discriminator with
    /// the name, or null.
    /// </summary>
    private static TTypeDiscriminator FindTypeDiscriminator(TBoldObjectPersistenceMapper Mapper, String Name)
    {
      TBoldObjectPersistenceMapper l = Mapper;
      TTypeDiscriminator discriminator = null;
      while (discriminator == null && l != null)
      {
        discriminator = l.TypeDiscriminators[Name];
        l = l.SuperClass;
      }

      return discriminator;
    }

    /// <summary>
    /// Class ids index the system mapper's list directly, so an id's ClassId must be a valid
    /// TopSortedIndex.
    /// </summary>
    private static TBoldObjectPersistenceMapper MapperForId(TBoldObjectPersistenceMapper Mapper, BoldObjectId Id)
    {
      return Mapper.SystemPersistenceMapper.ObjectPersistenceMappers[Id.ClassId];
    }

    /// <summary>
    /// Custom-fetch members go to the custom list and the others to the default list; a null target
    /// list drops the member.
    /// </summary>
    private static void AddToFetchList(ref FetchListState State, TBoldMemberPersistenceMapper Member)
    {
      if (Member.CustomFetch && State.CustomFetchMemberList != null)
      {
        State.CustomFetchMemberList.Add(Member);
      }
      else if (!Member.CustomFetch && State.DefaultFetchMemberList != null)
      {
        State.DefaultFetchMemberList.Add(Member);
      }
    }

    /// <summary>
    /// Null mappers are skipped, and delayed-fetch members are included only when an explicit
    /// member list asked for them.
    /// </summary>
    private static void PopulateFetchList(ref FetchListState State, TBoldMemberPersistenceMapper Member)
    {
      if (Member != null)
      {
        if (((State.MemberIdList==null ? 0 : State.MemberIdList.Length) > 0) || (!Member.DelayedFetch))
        {
          AddToFetchList(ref State, Member);
        }
      }
    }

    /// <summary>
    /// Inserts one row per id into the alias's table, with a single parameterized INSERT reused for
    /// every id in one batch. The column list holds, in order: key columns that are neither
    /// auto-increment nor ColumnsCoveredByMember, constant key columns, discriminator columns, the
    /// columns of the members mapped to this alias, and the start and stop columns when present.
    /// Each parameter is named after its column, giving INSERT INTO T (A, B) VALUES (:A, :B).
    /// </summary>
    private static void PMCreateOneAlias(ref CreateState State, TBoldObjectPersistenceMapper ObjectMapper, TAliasDefinition Alias, IExecQuery Query)
    {
      StringCollection updList = new StringCollection();
      StringCollection tableColumns;
      IDataParameter[] longColumnsParams;
      IDataParameter parameter;
      TBoldMemberPersistenceMapperList updatedMembers = new TBoldMemberPersistenceMapperList();
      updatedMembers.OwnsEntries = false;
      for (int p = 0; p < ObjectMapper.MemberPersistenceMappers.Count; p++)
      {
        TBoldMemberPersistenceMapper t = ObjectMapper.MemberPersistenceMappers[p];
        if (t != null && t.IsStoredInObject && !t.IsDbAssigned && !t.CustomCreateUpDate && object.Equals(t.Alias, Alias))
          updatedMembers.Add(t);
      }
      tableColumns = new StringCollection();
      Query.ClearParams();
      foreach (TKeyImplementation keyImpl in Alias.Keys)
      {
        // Auto-increment columns get their value from the database, and columns marked
        // ColumnsCoveredByMember are left out here as well.
        if (!keyImpl.AutoInc && !keyImpl.ColumnsCoveredByMember)
        {
          for (int j = 0; j < keyImpl.KeyColumns.Count; j++)
            tableColumns.Add(keyImpl.KeyColumns[j].Column.SQLName);
        }
      }
      foreach (TKeyImplementation keyImpl in Alias.Keys)
      {
        foreach (TConstantColumn cc in keyImpl.ConstantColumns)
          tableColumns.Add(cc.Column.SQLName);
      }
      foreach (TTypeDiscriminatorImplementation tdi in Alias.Discriminators)
      {
        tableColumns.Add(tdi.Column.SQLName);
      }
      for (int memberIndex = 0; memberIndex < updatedMembers.Count; memberIndex++)
      {
        for (int columnIndex = 0; columnIndex < updatedMembers[memberIndex].ColumnReferences.Count; columnIndex++)
          tableColumns.Add(updatedMembers[memberIndex].ColumnReferences[columnIndex].Column.SQLName);
      }
      if (Alias.ContainsStartTime)
        tableColumns.Add(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME);
      if (Alias.ContainsStopTime)
        tableColumns.Add(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME);
      updList.Add(BoldUtils.Format("INSERT INTO %s (%s) ", new object[] {Alias.Table.SQLName, BoldUtils.BoldSeparateStringCollection(tableColumns, ", ", "", "")}));
      for (int columnIndex = 0; columnIndex < tableColumns.Count; columnIndex++)
        tableColumns[columnIndex] = BoldUtils.Format(":%s", new object[] {tableColumns[columnIndex]});
      updList.Add(BoldUtils.Format("VALUES (%s) ", new object[] {BoldUtils.BoldSeparateStringCollection(tableColumns, ", ", "", "")}));
      Query.AssignSqlText(BoldUtils.StringCollectionToString(updList));
      Query.StartSqlBatch();
      try
      {
        for (int idIndex = 0; idIndex < State.IdList.Count; idIndex++)
        {
          foreach (TKeyImplementation keyImpl in Alias.Keys)
          {
            if (!keyImpl.AutoInc && !keyImpl.ColumnsCoveredByMember)
            {
              BoldObjectId ourNewId;
              IKeyMapper keyMapper;
              // The id key takes the object's translated id through the id mapper. A secondary key
              // is built from the object's attribute values by its own key mapper, using the
              // member indices recorded for that key.
              if (Alias.HasIdKey() && object.Equals(keyImpl, Alias.IdKey))
              {
                ourNewId = State.TranslationList.TranslateToNewId(State.IdList[idIndex]);
                keyMapper = ObjectMapper.IdMapper;
              }
              else
              {
                BoldContents contents = State.ValueSpace.GetObjectContents(State.IdList[idIndex]);
                keyMapper = ObjectMapper.GetKeyMapperForKeyDefinition(keyImpl.KeyDefinition);
                ourNewId = keyMapper.NewIdFromAttributes(contents, ObjectMapper.MemberIndexListForKeyDefinition(keyImpl.KeyDefinition), State.TranslationList);
              }
              longColumnsParams = new IDataParameter[keyImpl.KeyColumns.Count];
              for (int p = 0; p < keyImpl.KeyColumns.Count; p++)
              {
                parameter = Query.ParamByName(keyImpl.KeyColumns[p].Column.SQLName);
                longColumnsParams[p] = parameter;
              }
              keyMapper.IdToParameters(ourNewId, longColumnsParams);
            }
          }
          foreach (TTypeDiscriminatorImplementation tdi in Alias.Discriminators)
          {
            ObjectMapper.SetDiscriminatorParameter(tdi, Query);
          }
          foreach (TKeyImplementation keyImpl in Alias.Keys)
          {
            foreach (TConstantColumn cc in keyImpl.ConstantColumns)
            {
              parameter = Query.ParamByName(cc.Column.SQLName);
              cc.Mapper.StringToParameter(cc.Value, parameter);
            }
          }
          ObjectMapper.ValuesToParamsByMemberList(State.IdList[idIndex], State.ValueSpace, Query, updatedMembers, State.TranslationList, State.CurrentTimeStamp);
          // A versioned row starts at CurrentTimeStamp; a non-versioned table with a start column
          // gets 0.
          if (Alias.ContainsStartTime)
          {
            parameter = Query.ParamByName(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME);
            parameter.DbType = DbType.Int32;
            if (ObjectMapper.Versioned)
            {
              parameter.Value = TBoxedInteger.Box(State.CurrentTimeStamp);
            }
            else
            {
              parameter.Value = TBoxedInteger.Box(0);
            }
          }
          // New rows are open-ended: the stop column gets int.MaxValue, the value CloseVersions
          // looks for.
          if (Alias.ContainsStopTime)
          {
            parameter = Query.ParamByName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME);
            parameter.DbType = DbType.Int32;
            parameter.Value = TBoxedInteger.Box(int.MaxValue);
          }
          Query.ExecSql();
          // For an auto-increment key, the value the database assigned is read back as the
          // column's maximum right after the insert and recorded as the id's translation, with
          // timestamp int.MaxValue.
          foreach (TKeyImplementation keyImpl in Alias.Keys)
          {
            if (keyImpl.AutoInc)
            {
              IQuery q = State.Database.GetQuery();
              try
              {
                q.AssignSqlText(BoldUtils.Format("SELECT MAX(%s) FROM %s", new object[] {keyImpl.KeyColumns[0].Column.SQLName, Alias.Table.SQLName}));
                q.Open();
                IField[] fields = new IField[1];
                fields[0] = q[0];
                BoldObjectId newId = ObjectMapper.IdMapper.IdFromFields(fields, ObjectMapper.IdKey.KeyMappers, ObjectMapper.TopSortedIndex, int.MaxValue);
                State.TranslationList.AddTranslation(State.IdList[idIndex], newId);
              }
              finally
              {
                State.Database.ReleaseQuery(q);
              }
            }
          }
        }
        Query.EndSqlBatch();
      }
      catch (Exception)
      {
        // On any failure the batch is failed and the exception is passed on.
        Query.FailSqlBatch();
        throw;
      }
    }

    /// <summary>
    /// Deletes the rows for IdList from one alias's table. Aliases with an id key are matched by
    /// id; others are reached through an IN subquery over the main alias's table, as in PMUpdate.
    /// Discriminator columns of the key used are added as equality conditions. Parameters are
    /// cleared afterwards, so the next alias's statement starts without them.
    /// </summary>
    private static void PMDeleteOneAlias(TBoldObjectPersistenceMapper ObjectMapper, TAliasDefinition Alias, BoldObjectIdList IdList, IExecQuery Query)
    {
      StringCollection whereClause = new StringCollection();
      TKeyJoinPair joinKey;
      TKeyImplementation keyImpl;
      if (Alias.HasIdKey())
      {
        whereClause.Add(ObjectMapper.IdMapper.IdListToWhereFragment(IdList, Query, Alias.IdKey.KeyColumns.CreateStringCollection(AliasMode.SkipAlias)));
        keyImpl = Alias.IdKey;
      }
      else
      {
        joinKey = ObjectMapper.MainAlias.FindJoinKey(Alias);
        String idWhereFragment = ObjectMapper.IdMapper.IdListToWhereFragment(IdList, Query, ObjectMapper.MainAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.SkipAlias));
        whereClause.Add(BoldUtils.Format("(%s IN (SELECT %s FROM %s WHERE %s))", new object[] {joinKey.Key2.KeyColumns[0].Column.SQLName, joinKey.Key1.KeyColumns[0].Column.SQLName, ObjectMapper.MainAlias.Table.SQLName, idWhereFragment}));
        keyImpl = joinKey.Key2;
      }
      foreach (TTypeDiscriminatorImplementation timpl in keyImpl.DiscriminatorColumns)
      {
        whereClause.Add(BoldUtils.Format("%s = :%0:s", new object[] {timpl.Column.SQLName}));
        ObjectMapper.SetDiscriminatorParameter(timpl, Query);
      }
      Query.AssignSqlText(BoldUtils.Format("DELETE FROM %s WHERE %s", new object[] {Alias.Table.SQLName, BoldUtils.BoldSeparateStringCollection(whereClause, " AND ", "", "")}));
      Query.ExecSql();
      Query.ClearParams();
    }
  }
}
