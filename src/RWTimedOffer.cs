/*
 * Tracks limited-time offers per VirtualGood.Type, loaded from server data by Initiate into the
 * static Offers dictionary. Each offer stores a millisecond countdown taken at load time, or a
 * sentinel: -1 for not available, -2 for bought. GetTimeLeft turns this into seconds remaining,
 * and OnSceneLoaded shows offer buttons in the main menu or the shop.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSparks.Core;


public class RWTimedOffer 
{

	public VirtualGood.Type type;

	public const int NOT_AVAILABLE = -1;
	public const int BOUGHT = -2;

	private double timeLeftBeforeDisappear = -1;

	private bool IsAvailable
	{
		// Looks only at the stored value, not at elapsed time, so an offer stays available until
		// MakeUnavailable or a new Initiate changes it.
		get { return this.timeLeftBeforeDisappear > 0; }
	}

	public static bool BAreAnyAvailable
	{
		get 
		{
			return RWUtils.Exist( RWTimedOffer.Offers, x => 
			{
				RWTimedOffer timedOffer = x.Value;
				string s = x.Key.ToStringNullOk(); 
				return RWUtils.Get( timedOffer, s, y => y.IsAvailable );
			} );
		}
	}

	public static RWTimedOffer GetLastAvailable()
	{
		List<RWTimedOffer> all = RWUtils.ToList( RWTimedOffer.Offers.Values );
		return all.FindLast( x => x.IsAvailable );
	}

	public static void Initiate( GSData data_ )
	{
		if( RWUtils.IsNull( data_ ) ){ return; }

		// Rebuilds the dictionary with one entry per type in VirtualGood.TimedOffersTypes, each
		// read from the data under the type's name.
		Offers = new Dictionary<VirtualGood.Type, RWTimedOffer>();
		foreach( VirtualGood.Type type in VirtualGood.TimedOffersTypes )
		{
			RWTimedOffer to = new RWTimedOffer();
			to.timeLeftBeforeDisappear = RWUtils.ToDouble( data_.GetDouble( type.ToString() ), string.Empty, -1 );
			to.type = type;
			Offers[ type ] = to;
		}
	}

	public static void MakeUnavailable( VirtualGood.Type type_ )
	{
		if( RWUtils.IsKeyNotValid( Offers, type_ ) ){ return; }
		RWTimedOffer to = Offers[ type_ ];
		if( RWUtils.IsNull( to ) ){ return; }
		// Sets -1, so GetTimeLeft then reports not available rather than bought.
		to.timeLeftBeforeDisappear = -1;
	}

	// Returns -1 if not available
	// Returns -2 if already bought
	// Else returns time left as a double
	public static double GetTimeLeft( VirtualGood.Type type_ )
	{
		if( ! Offers.ContainsKey( type_ ) ){ return -1; }

		RWTimedOffer to = Offers[ type_ ];
		if( RWUtils.IsNull( to ) ){ return -1; }
		
		double timeLeftBeforeDisappear = to.timeLeftBeforeDisappear;
		if( timeLeftBeforeDisappear == -1 ){ return -1; }
		if( timeLeftBeforeDisappear == -2 ){ return -2; }
		
		// Example: 90000 stored and 30 s since lastInitiateFromPlayerDataCallTime gives 90 - 30 =
		// 60 s; the result goes negative once the time has run out.
		double timeAsSec = timeLeftBeforeDisappear / 1000;
		double timeSinceDebug = Time.time - RWPlayer.Me.lastInitiateFromPlayerDataCallTime;
		return timeAsSec - timeSinceDebug;
	}

	public static void OnSceneLoaded( Constants.SceneName name_ )
	{
		if( RWUtils.Is( name_, Constants.SceneName.MainMenu ) )
		{
			RWTimedOffer to = GetLastAvailable();
			if( to != null )
			{
				OpenShopInPacksModeButton.Show( to.type );
			}
		}
		else if( RWUtils.Is( name_, Constants.SceneName.ShopMenu ) )
		{
			foreach( var offer in Offers )
			{
				if( offer.Value.IsAvailable )
				{
					OpenSpecialOfferMenuButton.Show( offer.Key );
				}
			}
		}
	}

	public static Dictionary<VirtualGood.Type, RWTimedOffer> Offers = new Dictionary<VirtualGood.Type, RWTimedOffer>();

}
