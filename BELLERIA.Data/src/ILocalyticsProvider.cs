/*
 * Tags screens and events in Localytics and sets customer identity; TagLTVEvent also sends a
 * 64-bit value that defaults to 0.
 */
using System;
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public interface ILocalyticsProvider
	{
		void SetCustomerEmail(string email);
		void TagScreen(string screen);
		void TagEvent(string eventName, Dictionary<string,string> paramData = null);
		void SetProfileAttribute (string attribute, string email);
		void TagLTVEvent (string eventName, Dictionary<string,string> paramData = null, Int64 value = 0);
		void SetCustomerID (string customerID);
	}
}
