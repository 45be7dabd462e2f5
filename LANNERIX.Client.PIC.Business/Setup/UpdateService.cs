/*
 * Holds the single constant naming the update service for other code.
 */
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.Business.Setup
{
	public class UpdateService
	{
		public const string ServiceName = "PICUpdate";
	}
}
