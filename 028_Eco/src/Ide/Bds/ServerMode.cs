/*
 * Server hosting modes with int values from None=0 through Service=4.
 */
namespace Eco.Ide.Bds
{
	using System;

	public enum ServerMode: int {None, Console, VCL, IIS, Service};
}
