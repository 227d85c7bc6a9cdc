/*
 * Signature for handlers that may supply a rule object through the args.
 */
namespace ValvoTix.EcoExtensions.Validation
{
	public delegate void CreateConstraintHandler(object sender, CreateConstraintArgs e);
}
