using UnityEngine;
using System;
using TMPro;
using Newtonsoft.Json;
using GameSparks.Core;

/// <summary>
/// Shows pending one-time messages one after another. Each key in the OneTimeMessages data maps to
/// whether that message was already shown.
/// </summary>
public class OneTimeMessagesManager : MonoBehaviour {


    //MEMBERS
    private static string _nextMessageToShow;
    private static GSData _data;
    private static Action _onNextFinishAllMessagesAction;


    //PROPERTIES
    private static GSData Data
    {
        get
        {
            if (_data == null)
            {
                _data = RWPlayerScriptDataManager.GetData(RWPlayerScriptDataManager.Type.OneTimeMessages);
            }
            return _data;
        }
    }


      




    //METHODS

    /// <summary>
    /// Forgets the cached data and the chain, so the next player's one-time messages are read anew.
    /// </summary>
    public static void ResetStaticVariables()
    {
        _data = null;
        _nextMessageToShow = null;
        _onNextFinishAllMessagesAction = null;
    }

    public static void ShowIfNeeded( Action onFinishAll_ )
    {
        if ( HasNext() )
        {
            // Callbacks pile up with +=, so every caller that joins while a chain is running is
            // called once, when the chain ends.
            _onNextFinishAllMessagesAction += onFinishAll_;
            ShowNext();
        }
        else
        {
            onFinishAll_.Run();
        }        
    }


    public static string Next()
    {
        if ( Data == null ) return null;

        _nextMessageToShow = null;

        // Returns the first key whose value is false and that may be shown now, in the data's
        // enumeration order. It returns null when no such message remains.
        foreach (var pair in Data.BaseData)
        {
            pair.Key.Try( "17", () =>
            {
                bool b = (bool)pair.Value;

                if (b == false && GetBShouldShowMessage( pair.Key ))
                {
                    _nextMessageToShow = pair.Key;
                }

            });

            if ( _nextMessageToShow.HasContent() )
            {
                break;
            }
        }

        return _nextMessageToShow;
    }

    public static bool HasNext()
    {
        _nextMessageToShow = Next();
        return _nextMessageToShow.HasContent();
    }

    public static void ShowNext()
    {
        if ( _nextMessageToShow.GetIsNullOrEmpty() ) // A new one could be emptyc if the Data was changed while the last message was being shown
        {
            _nextMessageToShow = Next();
        }

        // The current key must be marked by MarkCurrentAsShown before this callback runs.
        // Otherwise HasNext finds the same key again and shows it again.
        if ( _nextMessageToShow.GetIsNullOrEmpty( "1" ) == false && GetBShouldShowMessage( _nextMessageToShow ) )
        {
            OneTimeMessage.Show( _nextMessageToShow , () =>
            {
                if (HasNext())
                {
                    ShowNext();
                }
                else
                {
                    OnFinish();
                }
            } );
        }
        else
        {
            // A message that is held back ends the whole chain here, so later messages wait for
            // the next ShowIfNeeded call.
            OnFinish();
        }        
    }

    private static void OnFinish()
    {
        _onNextFinishAllMessagesAction.Run();
        // Cleared after running, so each queued callback fires only once.
        _onNextFinishAllMessagesAction = null;
    }
       
    private static bool GetBShouldShowMessage( string messageName_ )
    {
        bool bShouldShow = true;

        // Leagues is held back while the player cannot play ranked multiplayer.
        if ( messageName_ == "Leagues" )
        {
            if ( RWPlayer.Me.GetBCanPlayMultiplayer_Ranked() == false )
            {
                bShouldShow = false;
            }
        }

        return bShouldShow;
    }

    public static void MarkCurrentAsShown()
    {
        if ( Data.IsNull( "1" ) ) return;

        if ( _nextMessageToShow.GetIsNullOrEmpty( "2" ) ) return;

        // Marks the key as shown and writes the whole data set back.
        Data.BaseData[ _nextMessageToShow ] = true;

        RWPlayerScriptDataManager.SetData( RWPlayerScriptDataManager.Type.OneTimeMessages , Data );
    }


}
