/*
 * Coupon data whose display flags are derived from Status and Message using the CouponStatus
 * constants. The derived flags carry IgnoreDataMember, so data contract serialization leaves them
 * out.
 */
using Talvador.Core;
using System;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
	public class ECoupon
	{
		public virtual string Id { get; set; }
		public string Desc { get; set; }
		public string Details { get; set; }
		public string Status { get; set; }
		public string ExpirationDate { get; set; }
		public string Message { get; set; }
        public string Quantity {get;set;}

		[IgnoreDataMember]
		[DontCompareForUpdate]
		public bool CanDisplay
		{
			get
			{
				// Any status other than the used constant counts as displayable, including null or
				// an unknown value.
				return Status != CouponStatus.Used; 
			}
		}

		[IgnoreDataMember]
		[DontCompareForUpdate]
		public bool Clipped
		{
			get { return Status == CouponStatus.Clipped && CanDisplay; }
		}

		[IgnoreDataMember]
		[DontCompareForUpdate]
		public bool ClippedAndApplied
		{
			// Message is trimmed and lower-cased first, so " Coupon Applied " also counts; any
			// other text leaves this false.
			get { return Clipped && Message != null && Message.Trim().ToLower() == "coupon applied"; }
		}

		[IgnoreDataMember]
		[DontCompareForUpdate]
		public bool AllowClip
		{
			// Reads AccountService.Instance on each access. Logged-out users always get true
			// whatever the Status; logged-in users get true only with the clippable status.
			get { return Status == CouponStatus.Clippable || !AccountService.Instance.IsLoggedIn; }
		}

		// had to make this to be robust
		public static class CouponStatus
		{
			public const string Clippable = "COUPON_CLIPPABLE";
			public const string Clipped = "COUPON_CLIPPED_DISABLED";
			public const string Used = "COUPON_USED_DONOTDISPLAY";
		}
	}
}
