using System;
using ChartboostSDK;

namespace ChartboostSDK
{
	/// <summary>
	/// Members take implicit values 0 to 3, so reordering changes any stored integer meaning.
	/// </summary>
	public enum CBClickError
	{
		UriInvalid, //!< The Uri specified in the creative was invalid
		UriUnrecognized, //!< The Uri label was unrecognized by the mobile application
		AgeGateFailure, //!< The age gate failed. If the dictionary contents are the same as the AdGateParams, the age gate itself was the cause of failure
		Internal //!< An internal error occurred
	}
}
