/*
 * Registers a validator that checks the designer's form components: the static constructor adds it
 * to a shared registry and calls an empty configurator hook. The validator adds a hint when a
 * DataStoreConnection has an empty connection string.
 */
using Eco.Persistence;
using Eco.Handles.Design;
using Eco.Persistence.Design;
using Elrevia.Data.DataStore; 
using Eco.Handles;
using Elrevia.Data.BlackfishSQL.RemoteClient;
 

namespace Eco.Persistence.Design 
{
  	/// <summary>
  	/// Designer for the remote BlackfishSQL persistence mapper
  	/// </summary>
    public class BlackfishRemotePersistenceMapperDesigner : PersistenceHandleDesigner  
    {  
        /// <summary>
        /// The runtime runs this once, before the type is first used, so both registrations happen
        /// a single time.
        /// </summary>
        static BlackfishRemotePersistenceMapperDesigner()
        {
            
            RegisterConfigurators();
            RegisterValidators(); 
        } 
         
        private static void RegisterValidators()
        {
            FormValidator.Registry.Add(new PMapperBlackfishValidator()); 
        }
         
        private static void RegisterConfigurators()
        {   
        }
    } 
     
    public class PMapperBlackfishValidator : IFormValidator
    { 
        public void ValidateComponent(FormValidatorArgs args)
        {
            // `as` gives null for any other component type, so those components get no report
            // entry.
            DataStoreConnection pConn = args.Component as DataStoreConnection;

            if (pConn != null)
            {
                if (pConn.ConnectionString.Length == 0)
                    args.Report.AddHint(pConn, Eco.Persistence.PersistenceStringRes.ConnectionStringNotSet);
            }     

        }
    }
     

}
