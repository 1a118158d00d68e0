using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Talvador.Core;

namespace BELLERIA.Data
{
	/// <summary>
	/// Base of every API response. DataContract with DataMember members, so responses that are
	/// DataContract themselves still get these filled. Errors is never null; ErrorString, when not
	/// set, is the text of the errors the server sent.
	/// </summary>
	[DataContract]
	public class FdResponse : BaseResponse
	{
		private Dictionary<string, string> _errors = new Dictionary<string, string>();
		private string _errorString;

		[DataMember]
		public ResponseStatus Status { get; set; }

		[DataMember]
		public Dictionary<string, string> Errors
		{
			get { return _errors; }
			set { _errors = value ?? new Dictionary<string, string>(); }
		}

		[DataMember]
		public Dictionary<string, string> Warnings { get; set; }

		[DataMember]
		public Notice Notice { get; set; }

		[DataMember]
		public string Debug { get; set; }

		[DataMember]
		public string Result { get; set; }

		[IgnoreDataMember]
		public string ErrorString
		{
			get { return _errorString ?? (Errors.Count > 0 ? string.Join("\n", Errors.Values.Where(v => !string.IsNullOrEmpty(v))) : null); }
			set { _errorString = value; }
		}

		[IgnoreDataMember]
		public bool HasErrors
		{
			get { return !string.IsNullOrEmpty(ErrorString) || Errors.Count > 0 || Status == ResponseStatus.ERROR || Status == ResponseStatus.FAILED; }
		}

		[IgnoreDataMember]
		public bool SessionExpiredError { get { return Errors.ContainsKey(ApiErrors.SessionExpired); } }

		[IgnoreDataMember]
		public bool SessionInvalidError { get { return Errors.ContainsKey(ApiErrors.SessionInvalid); } }

		[IgnoreDataMember]
		public bool SystemError { get { return Errors.ContainsKey(ApiErrors.SystemError); } }

		[IgnoreDataMember]
		public bool AuthenticationError { get { return Errors.ContainsKey(ApiErrors.AuthenticationError); } }
	}
}
