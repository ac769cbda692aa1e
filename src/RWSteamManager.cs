/*
 * Connects Steamworks with GameSparks for logging in with a Steam session ticket and for buying
 * virtual goods through Steam microtransactions. Login sends a SteamConnectRequest built from the
 * hex-encoded ticket and, on success, stores an auto-login flag in player prefs. A purchase takes
 * three server steps. InitiateSteamBuyVirtualGood opens the order, Steam raises the authorization
 * callback that Initiate registered, and OnMicroTxnAuthorization finalizes the order and then
 * sends the SteamBuyGoodsRequest. LastProductId carries the item from the first step to the last,
 * and every outcome is reported through _onPurchaseFinishedAction.
 */
using UnityEngine;
using System.Collections;
using GameSparks.Core;
using GameSparks.Api.Responses;
using Steamworks;
using GameSparks.Api.Requests;


public static class RWSteamManager 
{

	/// <summary>
	/// Set to true whenever a SteamConnectRequest sent by GameSparksSteamLogin fails; nothing in
	/// this class sets it back to false.
	/// </summary>
	public static bool steamPlayError = false;
	/// <summary>
	/// Short code of the latest purchase started by InitiateSteamBuyVirtualGood, parsed later by
	/// OnPurchaseSuccess as a VirtualGood.Type name; only one purchase's code is held at a time.
	/// </summary>
	public static string LastProductId;

	/// <summary>
	/// Run with true when a purchase completes and false on failures; handlers added through
	/// AddOnPurchaseFinishedAction remove themselves after one call.
	/// </summary>
	public static System.Action<bool> _onPurchaseFinishedAction;

	private static Callback<MicroTxnAuthorizationResponse_t> m_MicroTxnAuthorizationResponse;

	#region Steam Login 

	/// <summary>
	/// Shows a localized progress message and advances the bar, except for the SteamLoggedIn type,
	/// then hands off to GameSparksSteamLogin.
	/// </summary>
	public static void SteamLogin( UserProfile.LoginType type_ )
	{
		if( RWDebug.IsDebug )
		{
			RWDebug.Log( "RWSteamManager.SteamLogin(" + type_ + ")" );
		}

		if( type_ != UserProfile.LoginType.SteamLoggedIn )
		{
			string s = RWUIMultilanguageManager.GetString( "Global", "ProgressBar", "ActivatingSteamLoginService" );
			s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage( s, "Activating SteamLogin service...", "28" );
			ProgressBar.SetText( s, ProgressBar.Status.Normal );
			ProgressBar.LerpFastValueTo( 0.3f );
		}
		GameSparksSteamLogin( type_ );
	}

	#endregion


	#region Buy Steam Item 


	/// <summary>
	/// Must be called before any purchase so the authorization callback exists; it returns at once,
	/// and the registration happens in a later frame once SteamManager reports initialized.
	/// </summary>
	public static void Initiate()
	{
		MBInstance.Instance.StartCoroutine( InitiateCoroutine() );
	}

	public static void AddOnPurchaseFinishedAction( System.Action<bool> action_ )
	{
		System.Action<bool> action = null;
		// The wrapper captures its own variable so it can unsubscribe itself; because delegates
		// are immutable, removing it during an invocation does not stop the other handlers in that
		// same invocation.
		action = delegate( bool bSuccess_ )
		{
			RWUtils.Run( action_, bSuccess_ );
			_onPurchaseFinishedAction -= action;
		};
		_onPurchaseFinishedAction += action;
	}

	private static IEnumerator InitiateCoroutine()
	{
		while( !SteamManager.Initialized )
		{
			yield return null;
		}
		m_MicroTxnAuthorizationResponse = Callback<MicroTxnAuthorizationResponse_t>.Create( new Callback<MicroTxnAuthorizationResponse_t>.DispatchDelegate( OnMicroTxnAuthorization ) );

	}

	/// <summary>
	/// Runs when Steam reports whether the user authorized a microtransaction. Replies for another
	/// app id are logged and dropped without running any finish handler, and a refused order
	/// reports failure. An authorized order goes on to FinalizeSteamBuyVirtualGood, with the order
	/// id narrowed from ulong to int.
	/// </summary>
	private static void OnMicroTxnAuthorization( MicroTxnAuthorizationResponse_t response_ )
	{
		if( RWUtils.IsNull( response_ ) ){ return; }

		if( RWDebug.IsDebug )
		{
			RWDebug.Log( "OnMicroTxnAuthorization response " +
				              " m_unAppID: [" + response_.m_unAppID + "]" +
				              " m_ulOrderID: [" + response_.m_ulOrderID + "]" +
				              " m_bAuthorized: [" + response_.m_bAuthorized + "]" );
		}

		if( response_.m_unAppID != Constants.STEAM_APP_ID )
		{
			RWDebug.LogError( "response_.m_unAppID != Constants.STEAM_APP_ID" ); return;
		}

		if( response_.m_bAuthorized == 0 )
		{
			OnPurchaseFailed(); return;
		}

		int orderId = (int) response_.m_ulOrderID;
		FinalizeSteamBuyVirtualGood( orderId, OnFinalizeSteamBuyVirtualGoodFinished, x =>
		{
			OnPurchaseFailed();
		} );

	}

	private static void OnFinalizeSteamBuyVirtualGoodFinished( GSData data_ )
	{
		if( RWUtils.IsNull( data_ ) ){ return; }

		// When the finalize reply's orderid converts to -1, the flow ends here and no finish
		// handler runs.
		int orderId = RWUtils.ToInt( data_.GetInt( "orderid" ) );
		if( orderId == -1 ){ return; }

		string s_orderId = orderId.ToString();
		GSBuyVirtualGoodSteam( s_orderId, OnPurchaseSuccess, OnPurchaseFailed );

	}

	private static void OnPurchaseSuccess( BuyVirtualGoodResponse response_ )
	{
		// Marked finished before the null check so the waiting message closes even when the
		// response is null.
		WaitingForPurchaseToFinishMessage.SetFinished( true );

		if( RWUtils.IsNull( response_ ) ){ return; }

		// The item comes from LastProductId, not from the response, so this depends on
		// InitiateSteamBuyVirtualGood having set that field for this purchase.
		VirtualGood.Type type = RWUtils.GetAsEnum<VirtualGood.Type>( LastProductId );
		VirtualGood vg = RWUtils.Get( VirtualGood.All, type );
		if( RWUtils.IsNull( vg ) ){ return; }

		vg.GiveLocally();
		vg.RefreshVirtualGoodsView();
		ZalteNiaAnalytics.SendSuccessToBuy( vg );

		RWUtils.Run( _onPurchaseFinishedAction, true );
	}

	private static void OnPurchaseFailed()
	{
		RWUtils.Run( _onPurchaseFinishedAction, false );
	}

	#endregion


	private static string GetSessionTicket()
	{
		// Returns only the first ticketSize bytes of the 1024-byte buffer, as uppercase hex with
		// two characters per byte; for example, bytes 10 and 255 become "0AFF".
		byte[] ticket = new byte[1024];
		uint ticketSize;
		HAuthTicket auth = SteamUser.GetAuthSessionTicket( ticket, 1024, out ticketSize );

		string sTicket = string.Empty;
		for( int i = 0; i < ticketSize; i++ )
		{
			sTicket += string.Format( "{0:X2}", ticket[ i ] );
		}

		return sTicket;
	}

	#region Steam Login methods 

	private static void GameSparksSteamLogin( UserProfile.LoginType type_ )
	{
		if( RWDebug.IsDebug )
		{
			RWDebug.Log( "RWSteamManager.GameSparksSteamLogin(" + type_ + ")" );
			RWDebug.Log( "SteamConnectRequest..." );
		}


		// The script data carries the device type, the local device id and the Steam id;
		// mergeAccounts is added only for the SteamConnect type.
		GSRequestData data = new GSRequestData();
		data.Add( "device", RWUtils.GetDeviceTypeAsString() );
		data.Add( "localDeviceUniqueID", RWDebug.LocalDeviceUniqueID );
		data.Add( "id", SteamUser.GetSteamID() );

		if( type_ == UserProfile.LoginType.SteamConnect )
		{
			data.Add( "mergeAccounts", true );
		}


		new SteamConnectRequest()
			.SetDurable( true )
			.SetSessionTicket( GetSessionTicket() )
			.SetScriptData( data )
			.Send( response =>
			{
				if( !response.HasErrors )
				{
					// For Steam, the bar is filled before the response goes to OnLoginSuccess.
					// SteamLoggedIn passes it on with no progress UI. SteamConnect shows only a
					// success message and does not call OnLoginSuccess.
					switch( type_ )
					{
						case UserProfile.LoginType.Steam:
						{
							ProgressBar.LerpFastValueTo( 1f );
							ZalteNiaSparksManager.OnLoginSuccess( response, type_ );
						}
						break;

						case UserProfile.LoginType.SteamLoggedIn:
						{
							ZalteNiaSparksManager.OnLoginSuccess( response, type_ );
						}
						break;

						case UserProfile.LoginType.SteamConnect:
						{
							ProgressBar.LerpValueTo( 1f, 1f );
							ProgressBar.ShowSuccessMessage( "Done!" );
						}
						break;
					}
					RWDebug.LogSuccess( "SteamConnectRequest type " + type_ + " success JSON: " + response.JSONString );
					ZalteNiaSparksManager.loginWithSteam = true;
					SetBShouldLogAutomatically();
				}
				else
				{
					switch( type_ )
					{
						case UserProfile.LoginType.Steam:
						{
							ZalteNiaSparksManager.OnLoginFailed( response );
						}
						break;
						case UserProfile.LoginType.SteamLoggedIn:
						{
							if( SettingsMenu.Instance != null )
							{
								SettingsMenu.Instance.RefreshSteamButton();
							}
							ZalteNiaSparksManager.OnLoginFailed( response );
						}
						break;
						case UserProfile.LoginType.SteamConnect:
						{
							// While the bar is visible, a reply whose JSON mentions mergeAccounts
							// gets the already-connected message and any other reply gets a
							// generic failure; without the bar, the user is logged out.
							if( ProgressBar.IsVisible )
							{
								if( response.JSONString.Contains( "mergeAccounts" ) )
								{
									string s = RWUIMultilanguageManager.GetString( "Global", "Messages", "SteamFailedMergeAccounts" );
									s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage( s, "Your Steam account is already connected to another user.", "204" );
									ProgressBar.ShowFailedMessage( s, null );
								}
								else
								{
									string s = RWUIMultilanguageManager.GetString( "Global", "Messages", "FailedToAuthenticate" );
									s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage( s, "Failed to authenticate.", "210" );
									ProgressBar.ShowFailedMessage( s );
								}
							}
							else
							{
								ZalteNiaSparksManager.GSLogOut();
							}
						}
						break;

						default:
						{
							ZalteNiaSparksManager.GSLogOut();
						}
						break;
					}
					RWDebug.LogGameSparksError( "SteamConnectRequest type " + type_ + " error " + response.Errors.JSON + " JSON: " + response.JSONString );
					steamPlayError = true;
				}
			} );
	}

	/// <summary>
	/// Sends a non-durable SteamConnectRequest carrying only isReconnecting and resends it on
	/// timeout with no retry limit. onFinish_ gets true or false once a reply that is not a timeout
	/// arrives.
	/// </summary>
	public static void ReAuthenticate( System.Action<bool> onFinish_ )
	{
		GSRequestData data = new GSRequestData();
		data.Add( "isReconnecting", true ); 

		new SteamConnectRequest()
			.SetSessionTicket( GetSessionTicket() )
			.SetScriptData( data )
			.Send( response =>
			{
				if( !response.HasErrors )
				{
					RWUtils.Run( onFinish_, true );
					RWDebug.LogSuccess( "response: " + response.JSONString );
				}
				else
				{
					if( RWUtils.IsTimeout( response ) )
					{
						ReAuthenticate( onFinish_ );
					}
					else
					{
						RWUtils.Run( onFinish_, false );
					}
					RWDebug.LogError( "response: " + response.JSONString );
				}
			} );
	}

	private static void SetBShouldLogAutomatically()
	{
		RWPlayerPrefs.SetString( RWPlayerPrefs.Type.BSteamAutoLogin, "yes" );
	}

	/// <summary>
	/// True only when the flag exists and equals "yes"; this class only writes "yes" and never
	/// clears the flag.
	/// </summary>
	public static bool GetBShouldLoginAutomatically()
	{
		return RWPlayerPrefs.Contains( RWPlayerPrefs.Type.BSteamAutoLogin ) && RWPlayerPrefs.GetString( RWPlayerPrefs.Type.BSteamAutoLogin ) == "yes";
	}

	#endregion

	#region Buy Steam Virtual Goods 


	/// <summary>
	/// First purchase step: records the short code and asks the server to open an order for this
	/// Steam id. A GOT_USER_INFO_ONLY message or a timeout resends the same request with no limit.
	/// Other errors pass the error JSON to onFailed_ and report false to the purchase handlers.
	/// </summary>
	public static void InitiateSteamBuyVirtualGood( string shortCode_, System.Action<GSData> onSuccess_, System.Action<string> onFailed_ )
	{
		LastProductId = shortCode_;
		GSRequestData data = new GSRequestData();
		data.Add( "steamid", SteamUser.GetSteamID() );
		data.Add( "shortCode", shortCode_ );

		new LogEventRequest_initiateSteamBuyVirtualGood()
			.Set_gsdata( data )
			.SetDurable( true )
			.Send( ( response ) =>
			{
				if( !response.HasErrors )
				{
					if( RWUtils.Get( RWUtils.Get( response, x => x.ScriptData ).GetString( "message" ), x => x.Contains( "GOT_USER_INFO_ONLY" ) ) )
					{
						InitiateSteamBuyVirtualGood( shortCode_, onSuccess_, onFailed_ );
						return;
					}
					if( onSuccess_ != null )
					{
						onSuccess_( response.ScriptData );
					}
					RWDebug.LogSuccess( "initiateSteamBuyVirtualGood successfully! response: " + response.JSONString );
				}
				else
				{
					if( RWUtils.IsTimeout( response ) )
					{
						InitiateSteamBuyVirtualGood( shortCode_, onSuccess_, onFailed_ );
					}
					else
					{
						if( onFailed_ != null )
						{
							onFailed_( response.Errors.JSON );
						}
						RWUtils.Run( _onPurchaseFinishedAction, false );
					}
					RWDebug.LogGameSparksError( "initiateSteamBuyVirtualGood Failed! response: " + response.JSONString );
				}
			} );
	}

	/// <summary>
	/// Second purchase step, called with the Steam order id. It resends under the same conditions
	/// as InitiateSteamBuyVirtualGood and hands the reply's script data to onSuccess_.
	/// </summary>
	public static void FinalizeSteamBuyVirtualGood( int orderID_, System.Action<GSData> onSuccess_, System.Action<string> onFailed_ )
	{
		new LogEventRequest_finalizeSteamBuyVirtualGood()
			.Set_orderID( orderID_ )
			.SetDurable( true )
			.Send( ( response ) =>
			{
				if( !response.HasErrors )
				{
					if( RWUtils.Get( RWUtils.Get( response, x => x.ScriptData ).GetString( "message" ), x => x.Contains( "GOT_USER_INFO_ONLY" ) ) )
					{
						FinalizeSteamBuyVirtualGood( orderID_, onSuccess_, onFailed_ );
						return;
					}
					if( onSuccess_ != null )
					{
						onSuccess_( response.ScriptData );
					}
					RWDebug.LogSuccess( "FinalizeSteamBuyVirtualGood successfully! response: " + response.JSONString );
				}
				else
				{
					if( RWUtils.IsTimeout( response ) )
					{
						FinalizeSteamBuyVirtualGood( orderID_, onSuccess_, onFailed_ );
					}
					else
					{
						if( onFailed_ != null )
						{
							onFailed_( response.Errors.JSON );
						}
						RWUtils.Run( _onPurchaseFinishedAction, false );
					}
					RWDebug.LogGameSparksError( "FinalizeSteamBuyVirtualGood Failed! response: " + response.JSONString );
				}
			} );
	}

	/// <summary>
	/// Last step: redeems the order with GameSparks and resends on timeout. Other errors call
	/// onFailed_, and verificationError codes 1 to 4 are turned into text that only goes into the
	/// log.
	/// </summary>
	public static void GSBuyVirtualGoodSteam( string orderId_, System.Action<BuyVirtualGoodResponse> onSuccess_, System.Action onFailed_ )
	{
		new SteamBuyGoodsRequest()
			.SetOrderId( orderId_ )
			.SetDurable( true )
			.Send( ( response ) =>
			{
				if( !response.HasErrors )
				{
					if( onSuccess_ != null )
					{
						onSuccess_( response );
					}
					RWDebug.LogSuccess( "Buy Virtual Good Steam successfully " );
				}
				else
				{
					// Stays empty on a timeout, or when verificationError is missing or outside 1
					// to 4; for example, a non-numeric value converts to -1 and matches no case.
					string errorCode = string.Empty;
					if( RWUtils.IsTimeout( response ) )
					{
						GSBuyVirtualGoodSteam( orderId_, onSuccess_, onFailed_ );
					}
					else
					{
						if( onFailed_ != null )
						{
							onFailed_();
						}

						string verificationError = response.Errors.GetString( "verificationError" );
						if( verificationError != null )
						{
							switch( RWJsonUtil.ToInt( verificationError, -1 ) )
							{
								case 1: errorCode = "No matching virtual good can be found"; break;
								case 2: errorCode = "The Steam servers failed to verify the order_id"; break;
								case 3: errorCode = "There was an error connecting to the Steam server"; break;
								case 4: errorCode = "The order_id has been processed before"; break;
							}
						}
					}
					RWDebug.LogGameSparksError( "Buy Virtual Good  Steam error JSON: " + response.JSONString + " errorByCode: " + errorCode );
				}
			} );
	}

	#endregion

	public static void SignOut()
	{
	}

	public static string steamPlayAuthCode = string.Empty;

}
