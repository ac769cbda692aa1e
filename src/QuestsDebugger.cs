/*
 * Debug component whose Go context menu action builds test quests from inspector parameters and
 * shows them. If the quests panel is tweening, Go gives up with a warning. If that panel is the
 * current menu, Go closes it and runs again on the next frame. Otherwise it clones a base quest
 * _amount times with numbered short codes and registers their texts. It then replaces the current
 * profile's updated regular quests with them and, after 0.1 seconds, shows either the rewards menu
 * for them or the quests panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using System;

public class QuestsDebugger : MonoBehaviour
{

    [SerializeField]
    private QuestDebuggingParams _params;

    [SerializeField]
    private bool _bRewards;

    /// <summary>
    /// Number of clones; zero or less gives an empty quest set.
    /// </summary>
    [SerializeField]
    private int _amount = 1;







    [ContextMenu( "Go" )]
    private void Go()
    {

        if ( UpdatedRegularQuestsPanel.Instance )
        {
            if ( UpdatedRegularQuestsPanel.Instance.IsTweeningInProgress )
            {
                RWDebug.LogWarning( "QuestsMenu animation in progress!" );
                return;
            }

            if ( MenuPanel.Current == UpdatedRegularQuestsPanel.Instance )
            {
                // Go is retried a frame after the hide's callback, and returns now so nothing is
                // built twice.
                UpdatedRegularQuestsPanel.Instance.ShowAnimate( false , () =>
                {
                    RWUtils.ExecuteNextFrame( Go );
                } );
                return;
            }
        }








        RegularQuest baseQuest_ = new RegularQuest( 
                                             _params.shortCode , 
                                             _params.goal , 
                                             _params.achievementType , 
                                             _params.race , 
                                             _params.kind , 
                                             _params.title , 
                                             _params.description , 
                                             _params.status , 
                                             _params.counter , 
                                             _params.lastStartedDate , 
                                             _params.lastFinishedDate , 
                                             _params.finishedCount , 
                                             _params.prizeType , 
                                             _params.prizeWorth , 
                                             _params.prizeAmount , 
                                             _params.prizeDescription ,
                                             _params.showInAlwaysAvailable ,
                                             _params.onlyShowReward ,
                                             _params.disabled );


        Dictionary<string , RegularQuest> quests_ = new Dictionary<string, RegularQuest>();
        for ( int i = 0; i < _amount; i++ )
        {
            RegularQuest quest_ = baseQuest_.GetClone();
            // Suffixes keep the keys unique: with the default code and an amount of 3 they are
            // someCode_0, someCode_1 and someCode_2, so Add never throws.
            quest_.ShortCode = baseQuest_.ShortCode + "_" + i;
            // Texts are written by indexer into a static table, so a rerun overwrites them rather
            // than throwing.
            RegularQuest.Texts[ quest_.ShortCode ] = new RegularQuest.LanguageTexts
            {
                title = _params.title ,
                description = _params.description ,
                prizeDescription = _params.prizeDescription ,
            };

            quests_.Add( quest_.ShortCode , quest_ );
        }




        



        










        // The whole dictionary is replaced, not merged, so earlier quests are dropped.
        UserProfile.CurrentData.UpdatedRegularQuests = quests_;



        this.SetTimer( 0.1f , () =>
        {
            if (_bRewards)
            {
                RewardsMenuPanel.ShowForQuests( quests_.Values.ToList() );
            }
            else
            {
                UpdatedRegularQuestsPanel.Show();
            }
        } );
    }
}



[Serializable]
public class QuestDebuggingParams
{
    /// <summary>
    /// NonSerialized fields keep their code defaults and are not shown in the inspector.
    /// </summary>
    [NonSerialized]
    public string shortCode = "someCode";
    public int goal = 10;
    [NonSerialized]
    public Constants.AchievementKind kind;
    [NonSerialized]
    public string achievementType = "someType";
    public Card.Race race = Card.Race.Humans;
    public string title = "title";
    public string description = "description";
    public Constants.QuestStatus status;
    public int counter = 5;
    /// <summary>
    /// Unity does not serialize nullable fields, so they stay null unless set in code.
    /// </summary>
    public long? lastStartedDate;
    public long? lastFinishedDate;
    public int? finishedCount;

    public RegularQuest.PrizeType prizeType = RegularQuest.PrizeType.Chest;
    public RegularQuest.PrizeWorth prizeWorth;
    public int prizeAmount = 50;
    public string prizeDescription = "prizeDescription";

    public bool? onlyShowReward;
    public bool? showInAlwaysAvailable;
    public bool? disabled;    

}// Last class
