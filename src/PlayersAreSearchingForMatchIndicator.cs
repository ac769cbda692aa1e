/*
 * Shows one indicator per match type while players are searching for a match of that type, and
 * opens a message for that type on click. Two static dictionaries are shared. One maps each match
 * type to its live indicator; it is filled in Awake and cleared in OnDestroy. The other maps match
 * types to the ids of searching players. AddPlayer and RemovePlayer update the id lists, then call
 * RefreshVisibility on the affected indicators, which decide from the count, the player's state
 * and the scene. SetVisibility keeps the ranked and unranked indicators from sitting on the same
 * spot.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayersAreSearchingForMatchIndicator : IndicatorButtonBase
{
    [SerializeField]
    private Constants.MatchType _type;


    private static Dictionary< Constants.MatchType , PlayersAreSearchingForMatchIndicator > _dictionary = new Dictionary<Constants.MatchType, PlayersAreSearchingForMatchIndicator>();
    /// <summary>
    /// Each list holds an id at most once, because AddPlayer checks Contains before adding.
    /// </summary>
    private static Dictionary< Constants.MatchType , List<string> > _searchingPlayerIds = new Dictionary<Constants.MatchType, List<string>>();

    /// <summary>
    /// Will be true even if we are trying to compete in a game! (As long as this menu is active and visible etc..)
    /// </summary>
    public static bool BPlayersAreSearchingForGame
    {
        get
        {
            // A type's list stays, emptied, once its players stopped: the players are counted, not the types.
            return new List<List<string>>( _searchingPlayerIds.Values ).Exists( x => x.Count > 0 );
        }
    }
    
    /// <summary>
    /// Will be true even if we are trying to compete in a game! (As long as this menu is active and visible etc..)
    /// </summary>
    public static bool BPlayersAreSearchingForRankedGame
    {
        get
        {
            // Reads only the ranked list's count, so unranked searches do not affect this value.
            return _searchingPlayerIds.Get( Constants.MatchType.Ranked ).Get<List<string> , bool>( x => x.Count > 0 );
        }
    }














    protected override void Awake()
    {
        base.Awake();
        
        // A later indicator of the same type replaces the earlier one in the dictionary.
        _dictionary[ _type ] = this;
    }

    protected override void Start()
    {
        base.Start();        

        // Starts hidden until RefreshVisibility decides otherwise.
        SetVisibility( false );
    }

    private void OnDestroy()
    {
        _dictionary.Remove( _type );
    }

    /// <summary>
    /// The given player is looking for a game
    /// </summary>
    public static void AddPlayer( string playerId_ , Constants.MatchType matchType_ )
    {
        if ( matchType_ == Constants.MatchType.None ) return;

        // Searches for a match type the local player cannot play are not recorded at all.
        if ( matchType_ == Constants.MatchType.UnRanked && RWPlayer.Me.GetBCanPlayMultiplayer_UnRanked() == false ) return;

        if ( matchType_ == Constants.MatchType.Ranked && RWPlayer.Me.GetBCanPlayMultiplayer_Ranked() == false ) return;

        if ( playerId_.GetIsNullOrEmpty( "1" ) ) return;
            
        // Creates the type's list on first use, then adds the id only if it is absent, so repeated
        // calls for the same player and type change nothing.
        _searchingPlayerIds.Do( x =>
        {
            if (x.ContainsKey(matchType_) == false ) 
            {
                x[ matchType_ ] = new List<string>();
            }

            if ( x[matchType_].Contains( playerId_ ) == false )
            {
                x[ matchType_ ].Add( playerId_ );
            }
        } );
        
        // Only the indicator for this match type is refreshed, and only if one is registered.
        _dictionary.Get( "1A" , ( x ) =>
        {
            return x.Get<Constants.MatchType, PlayersAreSearchingForMatchIndicator>( matchType_ , "1B");

        } ).Do( "1C" , x =>
        {
            x.RefreshVisibility();
        } );
    }

    /// <summary>
    /// The given player stopped looking for a game
    /// </summary>
    public static void RemovePlayer( string playerId_ )
    {
        if ( playerId_.GetIsNullOrEmpty( "1" ) ) return;

        // No match type is given, so the id is removed from every type's list that holds it.
        foreach ( var item in _searchingPlayerIds.Values )
        {
            if ( item .IsNull( "A" ) ) return;

            if (item.Contains(playerId_))
            {
                item.Remove(playerId_ );
            }
        }

        // Every registered indicator is refreshed, since any list may have shrunk.
        foreach (var item in _dictionary.Values)
        {
            if ( item.IsNull( "B" ) ) return;

            item.RefreshVisibility();
        }
    }

    protected override void RefreshVisibility()
    {
        // With no searching ids for this type, the indicator is hidden without checking the
        // player.
        if ( _searchingPlayerIds.Get( _type ).Get<List<string>, int>( x => x.Count ) > 0 )
        {
            // Visible only while this indicator is active, the local player is valid, the server
            // preference to hide it is false, and the login scene is not loaded. The player must
            // also not be in a multiplayer game, in battle, searching or battle ready.
            bool bShouldBeVisible_ = _isActive &&
                                     RWPlayer.Me.IsValid() &&
                                     RWServerPlayerPrefs.GetIsFalse( RWServerPlayerPrefs.Type.BDontShowPlayersAreSearchingForMatchIndicator ) &&

                                     SceneInfo.InLogin == false &&

                                     RWPlayer.Me.playerStatus != Constants.PLAYERSTATUS.InMultiplayerGame &&                             
                                     RWPlayer.Me.playerStatus != Constants.PLAYERSTATUS.InBattle &&
                                     RWPlayer.Me.playerStatus != Constants.PLAYERSTATUS.SearchingForAGame &&
                                     RWPlayer.Me.playerStatus != Constants.PLAYERSTATUS.BattleReady;
            
            SetVisibility( bShouldBeVisible_ );
        }
        else
        {
            SetVisibility( false );
        }
    }
        
    protected override void SetVisibility( bool bVisible_ )
    {
        PlayersAreSearchingForMatchIndicator rankedInstance_ = _dictionary.Get( Constants.MatchType.Ranked , string.Empty );
        PlayersAreSearchingForMatchIndicator unRankedInstance_ = _dictionary.Get( Constants.MatchType.UnRanked , string.Empty );

        // When one indicator hides while both are active, the other is moved to the show position,
        // so the remaining one takes the first slot.
        if ( bVisible_ == false )
        {
            if ( rankedInstance_.Get( "1" , x => x._isActive ) )
            {
                if ( unRankedInstance_.Get( "2" , x => x._isActive ) )
                {
                    if ( rankedInstance_ == this )
                    {
                        unRankedInstance_.GetTransform( string.Empty ).Do( x =>
                        {
                            x.position = GetShowPosition();
                        } );
                    }
                    else if ( unRankedInstance_ == this )
                    {
                        rankedInstance_.GetTransform( string.Empty ).Do( x =>
                        {
                            x.position = GetShowPosition();
                        } );
                    }
                }
            }
        }

        base.SetVisibility( bVisible_ );

        // Shown while both indicators are active and sit at the show position, this one is shifted
        // 1.3 in local x so they do not overlap. For example, both at the desktop main menu slot
        // with x -8.17 leaves this one 1.3 further along.
        if ( bVisible_ )
        {
            if ( rankedInstance_ && rankedInstance_.GetPosition( string.Empty ) == GetShowPosition() && rankedInstance_.gameObject.activeInHierarchy )
            {
                if ( unRankedInstance_ && unRankedInstance_.GetPosition( string.Empty ) == GetShowPosition() && unRankedInstance_.gameObject.activeInHierarchy )
                {
                    transform.AddLocalPositionX( 1.3f );
                }
            }

        }        
    }

    private void OnClick()
    {
        // The message is opened first, then set to this indicator's match type.
        PlayersAreSearchingForMatchMessage.SimpleShow();
        PlayersAreSearchingForMatchMessage.SetMessageForMatchType( _type );
    }

    protected override Vector3 GetShowPosition()
    {
        // The position depends on the platform and the active scene's name; a scene without a case
        // for that platform gets the fallback at the end.
        var sceneName_ = RWUtils.GetNameAsEnum( UnityEngine.SceneManagement.SceneManager.GetActiveScene() , string.Empty );

        if ( RWUtils.IsDesktop )
        {
            switch ( sceneName_ )
            {
                
                case Constants.SceneName.MainMenu: return new Vector3( -8.17f , 3.12f , 34.47f );
                case Constants.SceneName.DeckBuilder: return new Vector3( -8.5f , 4.7f , 36.9f );
                case Constants.SceneName.Game: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.MultiplayerMenu: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.TutorialMenu: return new Vector3( -8.39f , -0.18f , 34.47f );
                case Constants.SceneName.SingleplayerMenu: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.ShopMenu: return new Vector3( -8.17f , -3.09f , 34.47f );
                case Constants.SceneName.OpenChestMenu: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.AdventureMenu: return new Vector3( -8.17f , 4.31f , 34.47f );
            }
        }
        else
        {       
            switch ( sceneName_ )
            {
                
                case Constants.SceneName.MainMenuMobile: return new Vector3( -8.17f , 3.12f , 34.47f );
                case Constants.SceneName.DeckBuilderMobile: return new Vector3( -8.5f , 4.7f , 36.9f );
                case Constants.SceneName.GameMobile: return new Vector3( -8.246f , 3.311f , 34.47f );
                // On mobile, the multiplayer, shop and adventure menus match the same scene names
                // as on desktop.
                case Constants.SceneName.MultiplayerMenu: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.TutorialMenuMobile: return new Vector3( -8.39f , -0.18f , 34.47f );
                case Constants.SceneName.SingleplayerMenuMobile: return new Vector3( -8.17f , 4.31f , 34.47f );
                case Constants.SceneName.ShopMenu: return new Vector3( -8.17f , -3.09f , 34.47f );
                case Constants.SceneName.AdventureMenu: return new Vector3( -8.17f , 4.31f , 34.47f );            
            }
        }

        // Fallback, equal to the tutorial menu's position.
        return new Vector3( -8.39f , -0.18f , 34.47f );
    }
}
