/*
 * Reads a purchase reply message into three public fields. They stay at their defaults (false,
 * null, null) whenever the message, its base data or its data object is missing.
 */
using System;
using GameSparks.Api.Messages;
using GameSparks.Core;
using UnityEngine;
public class BuyVirtualGoodPaypalResponse
{
	public BuyVirtualGoodPaypalResponse(GSMessage gsMessage_)
	{
		if (gsMessage_.IsNull("1"))
		{
			return;
		}
		if (gsMessage_.BaseData.IsNull("2"))
		{
			return;
		}
		GSData gsdata = gsMessage_.BaseData.GetGSData("data");
		if (gsdata.IsNull("3"))
		{
			return;
		}
		// Only an exact, case-sensitive "success" status counts; any other status leaves bSuccess
		// false.
		this.bSuccess = gsdata.GetString("status") == "success";
		string shortCode = gsdata.GetString("virtualGoodShortCode");
		this.message = gsdata.GetString("message");
		if (this.bSuccess && shortCode.HasContent("3"))
		{
			// An unrecognised short code parses to Type.None, which is then looked up in the
			// current user's VirtualGoods dictionary.
			VirtualGood.Type key = shortCode.GetAsEnum(string.Empty, VirtualGood.Type.None);
			this.virtualGood = VirtualGood.All.Get(key, "4");
		}
	}

	public string message;
	public VirtualGood virtualGood;
	public bool bSuccess;
}
