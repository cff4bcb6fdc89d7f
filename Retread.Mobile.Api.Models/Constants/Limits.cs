/*
 * Holds a shared upper bound of 5000 for page sizes.
 */
namespace Retread.Mobile.Api.Models.Constants
{
	public static class Limits
	{
		public static readonly int MaxPageSize = 5000;
	}
}
