namespace Eco.Internal
{
	partial class TBoldObjectPersistenceMapper
	{
		/// <summary>The object persistence mappers of all classes, by class index (those of the system mapper).</summary>
		public TBoldObjectPersistenceMapper[] Mappers
		{
			get { return SystemPersistenceMapper.ObjectPersistenceMappers; }
		}
	}
}
