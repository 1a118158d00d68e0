/*
 * Error code and message attached to an unavailable item.
 */
namespace BELLERIA.Data
{
	public class UnavailabilityError
	{
		public string ErrorCode { get; set; }

		public string Message { get; set; }
	}
}
