/*
 * Keeps the player's friends list in UserProfile.CurrentData.Friends in step with the GameSparks
 * "friendsList" team and the friend requests returned in that team's script data. Accept, decline,
 * cancel and remove go out as log event requests; a success triggers GetFriends, whose response is
 * merged into the shared list by OnGetFriendsFinished before the friends UI is redrawn.
 * PerformAction shows a loading circle and blocks clicks, and only the refresh callback at the end
 * of that chain undoes both. Incoming team chat status updates, friend chat and server script
 * messages also write to the shared list, or start a new fetch.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GameSparks;
using GameSparks.Api;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

using GameSparks.Core;

/// <summary>
/// Static, so it holds no state of its own; everything it reads or changes lives in
/// UserProfile.CurrentData and the UI singletons.
/// </summary>
public static class RWFriendsManager {

    //==========================================================================

    #region Types

    public enum ActionType {
        Accept,
        Decline,
        Cancel,
        Remove,
    }

    /// <summary>
    /// OnScriptMessage matches the ext code to these names as text; None = 0 is its fallback, so an
    /// unmatched code is dropped.
    /// </summary>
    public enum ScriptMessageType {
        None = 0,
        FriendRequest,
        FriendRequestAccepted,
        FriendRequestDeclined,	/* Not Accepted */
        CancelPendingRequest,
        RemovePlayer,
    }

    /// <summary>
    /// The text of this member's name is searched for inside team chat messages to spot status
    /// updates.
    /// </summary>
    public enum TeamChatMessageStatus {
        updateStatus,
    }

    #endregion // Types
    
    //==========================================================================

    #region Friend Requests Operations

    public static void PerformAction(Friend friend_, RWFriendsManager.ActionType action_, Action onFinish_ = null) {
        // A null friend returns before the loading circle or click blocker is touched, so there is
        // nothing to undo and onFinish_ is not run.
        if (RWUtils.IsNull(friend_, "1")) {
            return;
        }

        if (RWDebug.IsDebug) {
            RWDebug.Log(action_ + " " + friend_.DisplayName + " " + friend_.PlayerId);
        }

        string playerId = friend_.PlayerId;
        string friendRequestId = friend_.requestId;

        Action<bool /* bSuccess_ */> onFriendListRefreshed_ = (bool bSuccess_) => {
            RWUtils.Run(onFinish_);
            LoadingCircle.Hide();
            ClickBlocker.Enabled = false;
        };

        // Handles failure only, ending the operation with false. On success the wrapper's appended
        // handler refetches the list, and that fetch's result is what reaches
        // onFriendListRefreshed_.
        Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFriendRequestActionFinished_ = (bool bSuccess_, GameSparks.Api.Responses.LogEventResponse response_) => {
            if (!bSuccess_) {
                RWUtils.Run(onFriendListRefreshed_, false);
                return;
            }

            // nothing to do successfully
        };

        LoadingCircle.Show();
        ClickBlocker.Enabled = true;

        switch (action_) {
            case RWFriendsManager.ActionType.Accept: { AcceptFriendRequest(playerId, friendRequestId, onFriendRequestActionFinished_, onFriendListRefreshed_); } break;
            case RWFriendsManager.ActionType.Decline: { DeclineFriendRequest(playerId, friendRequestId, onFriendRequestActionFinished_, onFriendListRefreshed_); } break;
            case RWFriendsManager.ActionType.Cancel: { CancelPendingFriendRequest(playerId, friendRequestId, onFriendRequestActionFinished_, onFriendListRefreshed_); } break;
            case RWFriendsManager.ActionType.Remove: { RemoveFriend(playerId, onFriendRequestActionFinished_, onFriendListRefreshed_); } break;

            // Reached by an ActionType value outside the four names, such as a cast integer; it
            // ends at once with false so the loading circle is still hidden.
            default: {
                RWUtils.Run(onFriendListRefreshed_, false);
            } break;
        }
    }

    /// <summary>
    /// Inserts or updates by player id: an existing entry is reused, so a second request for the
    /// same player adds no duplicate. Both paths then overwrite the entry's request data, and the
    /// returned Friend is the object that sits in the list.
    /// </summary>
    public static Friend AddFriendRequestToFriendsList(string displayName, string friendRequestId, string playerId, FriendStatus friendStatus) {
        Friend returnFriend = UserProfile.CurrentData.GetFriendWithID(playerId);

        if (returnFriend == null) {
            returnFriend = new Friend();

            UserProfile.CurrentData.Friends.Add(returnFriend);
        }

        returnFriend.InitiateRequestData(displayName, playerId, friendStatus, friendRequestId);

        return returnFriend;
    }


    #region Action Implementations

    /// <summary>
    /// Appends OnFriendRequestActionFinished after the caller's handler, and a multicast delegate
    /// runs its targets in the order they were added. With a null onFinish_, += leaves just the new
    /// lambda. The two-argument call resolves to the public overload, because C# prefers a
    /// candidate that needs no optional arguments.
    /// </summary>
    private static void RemoveFriend(string friendId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_ = null, Action<bool /* bSuccess_ */> onFriendListRefreshed_ = null) {
        onFinish_ += (bool bSuccess_, GameSparks.Api.Responses.LogEventResponse response_) => {
            OnFriendRequestActionFinished(bSuccess_, onFriendListRefreshed_);
        };

        RemoveFriend(friendId, onFinish_);
    }

    /// <summary>
    /// Same wrapping as RemoveFriend; the three-argument call resolves to the public
    /// AcceptFriendRequest for the same overload reason.
    /// </summary>
    private static void AcceptFriendRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_ = null, Action<bool /* bSuccess_ */> onFriendListRefreshed_ = null) {
        onFinish_ += (bool bSuccess_, GameSparks.Api.Responses.LogEventResponse response_) => {
            OnFriendRequestActionFinished(bSuccess_, onFriendListRefreshed_);
        };

        AcceptFriendRequest(playerId, friendRequestId, onFinish_);
    }
        
    /// <summary>
    /// Same wrapping; the call goes to the public three-parameter DeclineFriendRequest.
    /// </summary>
    private static void DeclineFriendRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_ = null, Action<bool /* bSuccess_ */> onFriendListRefreshed_ = null) {
        onFinish_ += (bool bSuccess_, GameSparks.Api.Responses.LogEventResponse response_) => {
            OnFriendRequestActionFinished(bSuccess_, onFriendListRefreshed_);
        };

        DeclineFriendRequest(playerId, friendRequestId, onFinish_);
    }

    /// <summary>
    /// Same wrapping; the public method it forwards to is spelled CancelPendingFriendsRequest, so
    /// no overload choice is involved.
    /// </summary>
    private static void CancelPendingFriendRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_ = null, Action<bool /* bSuccess_ */> onFriendListRefreshed_ = null) {
        onFinish_ += (bool bSuccess_, GameSparks.Api.Responses.LogEventResponse response_) => {
            OnFriendRequestActionFinished(bSuccess_, onFriendListRefreshed_);
        };

        CancelPendingFriendsRequest(playerId, friendRequestId, onFinish_);
    }

    // used within all friends updated request actions
    private static void OnFriendRequestActionFinished(bool bSuccess_, Action<bool /* bSuccess_ */> onFriendListRefreshed_) {
        // On success the callback receives the refetch's result rather than the action's. An
        // action that succeeds followed by a fetch that fails reports false.
        if (bSuccess_) {
            GetFriends((bool lBSuccess_, GetTeamResponse lResponse_) => {
                RWUtils.Run(onFriendListRefreshed_, lBSuccess_);
            });
        } else {
            RWUtils.Run(onFriendListRefreshed_, false);
        }
    }

    #endregion // Action Implementations

    #endregion // Friend Requests Operations

    //==========================================================================

    public static void GetFriends(Action<bool /* bSuccess_ */, GetTeamResponse> onFinish_ = null) {
        // Builds one multicast delegate: the caller's callback first, then the merge, then the
        // button refresh. A caller's callback therefore runs before OnGetFriendsFinished has
        // merged this response into the local list.
        onFinish_ += OnGetFriendsFinished;

        onFinish_ += (bool bSuccess_, GetTeamResponse response) => {
            // The menu button is redrawn only after a successful fetch and only outside login,
            // intro, end game and tutorial.
            if (bSuccess_ && !SceneInfo.InLogin && !SceneInfo.InIntro && !SceneInfo.InEndGame && !TutorialManager.InTutorialMode) {
                FriendListMenuButton.RefreshAppearance();
            }
        };

        GetTeamFriends(onFinish_);
    }

    /// <summary>
    /// With no SocialMenu instance, every UI update below is skipped, even though the data has
    /// already been merged.
    /// </summary>
    private static void RefreshVisualFriendList() {
        if (SocialMenu.Instance == null) {
            return;
        }

        // Order matters here: the dropdown list is synced before its current friend is redrawn.
        RWDebug.Log("Refreshed Friend List*");

        // Refreshing Friend List 
        RWUtils.Do(FriendListMenu.Instance, "1761", (FriendListMenu x) => {
            x.RefreshFreindList();
        });

        // Syncing InGame Friends List
        InGameFriendsDropDownList.SyncList();

        // Refreshing InGame Friends List visualy
        InGameFriendsDropDownList.RefreshCurrentFriend();

        // Refreshing RW's friend list in-game comparison button
        if (SceneInfo.InGame && ZalteNia.SendOpponentFriendRequestButton.IsValid) {
            // The opponent friend-request button exists only in game, hence the scene check
            // together with IsValid.
            ZalteNia.SendOpponentFriendRequestButton.RefreshMode();
        }
    }

    #region GameSparks Friends Queries

    /// <summary>
    /// Status updates come as text such as "updateStatus:2". Contains matches the marker anywhere,
    /// the second ':' segment is parsed, and here that gives status 2. A non-numeric segment leaves
    /// status at 0, which is cast to the enum as is.
    /// </summary>
    public static void TeamChatMessageRecieved(GSMessage response) {
        if(UserProfile.CurrentData.IsNotInitiated(string.Empty)) {
            return;
        }

        string message = response.BaseData.GetString("message");
        string ownerId = response.BaseData.GetString("ownerId");

        // Messages whose owner is not in the local list are ignored.
        Friend friend = UserProfile.CurrentData.GetFriendWithID(ownerId);
        if (friend == null) {
            return;
        }

        if (message.Contains(TeamChatMessageStatus.updateStatus.ToString())) {
            string[] statusArray = message.Split(':');
            if (statusArray.Length > 1) {
                // Only the second segment is used, so "updateStatus:2:x" still yields "2".
                string statusValue = message.Split(':')[1];
                int status;
                int.TryParse(statusValue, out status);
                
                friend.playerStatus = (Constants.PLAYERSTATUS)status;

                // Offline handling depends on context. In a friendly challenge, or while its menu
                // is visible, the cancel screen is shown only if this friend is the one being
                // challenged. In game, that challenger is cleared instead. Spectating removal
                // happens in either case.
                if (friend.playerStatus == Constants.PLAYERSTATUS.Offline) {
					if (SceneInfo.InFriendlyChallenge || FriendlyChallenge.FriendlyChallengeMenu.IsVisible) {
						if (friend.IsSame(RWPlayer.Me.currentChallengingFriend)) {
							FriendlyChallenge.FriendlyChallengeMenu.Show(FriendlyChallenge.FriendlyChallengeMenu.Mode.CanceledByOtherFriend);
						}
					}
					else if (SceneInfo.InGame && friend.IsSame(RWPlayer.Me.currentChallengingFriend)) {
						RWPlayer.Me.ClearChallengingFriend();
					}


                    if (ZalteNia.GameManager.SpectatingFriendsIDs.Contains(friend.PlayerId)) {
                        ZalteNia.GameManager.RemoveFriendFromSpectatingList(friend.PlayerId);
                    }
                }

                // Data was already updated above; everything from here on is UI and runs only
                // while the friend list menu is valid.
                if (RWUtils.IsValid(FriendListMenu.Instance)) {
                    RWDebug.Log("Friend status recieved from: " + friend.DisplayName);

                    string statusText = TextManager.getStatusText(friend.playerStatus);
                    RWFriendMessage message_ = new RWFriendMessage(friend.DisplayName, ownerId, false, statusText, DateTime.Now, RWFriendMessage.Type.ChatFromFriendToMe);
                    // A chat line is shown only for Offline or Online; other statuses still
                    // refresh the button and the list.
                    if (friend.playerStatus == Constants.PLAYERSTATUS.Offline || friend.playerStatus == Constants.PLAYERSTATUS.Online) {
                        FriendListMenu.Instance.ShowFriendMessage(message_, exportToChatHistory_: true);
                    }

                    if (FriendListMenuButton.IsValid) {
                        FriendListMenuButton.RefreshAppearance();
                    }

                    FriendListMenu.Instance.RefreshFreindList();
                }
            }
        }
    }

    /// <summary>
    /// The first friend whose id matches "fromId" takes the message. A sender missing from the list
    /// is dropped, and the shown name comes from "who", not from the stored friend.
    /// </summary>
    public static void FriendChatMessageRecieved(GSMessage response) {
        string playerId = response.BaseData.GetString("fromId");
        string msg = response.BaseData.GetString("message");
        string senderName = response.BaseData.GetString("who");

        foreach (Friend friend in UserProfile.CurrentData.Friends) {
            if (friend.PlayerId == playerId) {

                var newMessage = new RWFriendMessage(senderName, playerId, false, msg, DateTime.Now, RWFriendMessage.Type.ChatFromFriendToMe);
                if (RWUtils.IsValid(FriendListMenu.Instance)) {
                    FriendListMenu.Instance.ShowFriendMessage(newMessage, exportToChatHistory_: false);
                }

                // The message is added to the history here, after the menu shows it with
                // exportToChatHistory_ false.
                friend.chatHistory.Add(newMessage);

                break;
            }
        }
    }

    /// <summary>
    /// Merges a GetTeam response into the shared list. A null response or a failed fetch returns
    /// early and leaves the list untouched.
    /// </summary>
    private static void OnGetFriendsFinished(bool bSuccess_, GameSparks.Api.Responses.GetTeamResponse response) {
        if (RWUtils.IsNull(response, bSuccess_ + "")) {
            return;
        }

        if (!bSuccess_) {
            return;
        }

        List<string> playerIds_ = new List<string>();

        // Each member is skipped if it is null, the local player, or missing ScriptData. Any other
        // member is parsed into its existing entry or a new one, and its id is recorded as still
        // present.
        foreach(var iUser_ in response.Members) {
            if (RWUtils.IsNull(iUser_, "3")) {
                continue;
            }

            if (iUser_.Id == ZalteNiaSparksManager.MyPlayerId) {	/* Don't care my self */
                continue;
            }

            if (iUser_.ScriptData == null) {

                continue;
            }

            Friend friendInUserProfile = UserProfile.CurrentData.Friends.Find(x => x.PlayerId == iUser_.Id);
            if (friendInUserProfile != null) {
                friendInUserProfile.ParseFriendData(iUser_);
            } else {
                Friend player = new Friend();
                player.ParseFriendData(iUser_);

                UserProfile.CurrentData.Friends.Add(player);
            }
            playerIds_.Add(iUser_.Id);
        }

        // Pending requests held in the response's script data are upserted too, and their ids are
        // recorded, so they survive the pruning below.
        RWUtils.Do(RWUtils.Get(response.ScriptData, "2", (GSData x) => x.GetGSDataList("friendRequests")), "3", delegate (List<GSData> x) {
            playerIds_.AddRange(ParseFriendRequests(x));
        });

        {
            // The loop runs over a copy, because removing from a List while enumerating it throws
            // InvalidOperationException. Example: local A, B, C; members A and B, but B has no
            // ScriptData; no requests. The ids are [A], so B and C are removed.
            List<Friend> copyOfFriends = UserProfile.CurrentData.Friends.GetCopy();

            foreach (var iFriend in copyOfFriends) {
                if (!playerIds_.Contains(iFriend.PlayerId)) {
                    UserProfile.CurrentData.Friends.Remove(iFriend);
                }
            }

            // Only entries with normal status are counted for analytics, so pending requests are
            // excluded.
            int friendsAmount = UserProfile.CurrentData.Friends.FindAll(x => x.friendStatus == FriendStatus.normal).Count;
            ZalteNiaAnalytics.OneTimeEvents.SendFriendsAmount(friendsAmount);

            // Runs last so the UI reads the final pruned list.
            RefreshVisualFriendList();
        }
    }

    /// <summary>
    /// Each entry becomes a Friend for the other party: the receiver when the local player sent it,
    /// the sender when they received it. Entries involving neither id give no friend and are
    /// skipped. An unparsable friendStatus falls back to request. The ids returned feed the pruning
    /// in OnGetFriendsFinished.
    /// </summary>
    public static List<string> ParseFriendRequests(List<GSData> dataList_) {
        if(RWUtils.IsNull(dataList_, "1")) {
            return null;
        }

        List<string> returnPlayerIds_ = new List<string>();

        foreach (var iRequest_ in dataList_) {
            string friendRequestId = iRequest_.GetString("friendRequestId");

            string senderId = iRequest_.GetString("senderId");
            string receiverId = iRequest_.GetString("receiverId");

            string receiverDisplayName = iRequest_.GetString("receiverDisplayName");
            string senderDisplayName = iRequest_.GetString("senderDisplayName");
            FriendStatus friendStatus	= RWUtils.GetAsEnum<FriendStatus>(iRequest_.GetString("friendStatus"), "1", FriendStatus.request);

            Friend friend = null;

            if (senderId == ZalteNiaSparksManager.MyPlayerId) {
                friend = AddFriendRequestToFriendsList(receiverDisplayName, friendRequestId, receiverId, friendStatus);
            } else if (receiverId == ZalteNiaSparksManager.MyPlayerId) {
                friend = AddFriendRequestToFriendsList(senderDisplayName, friendRequestId, senderId, friendStatus);
            }

            if(RWUtils.IsNull(friend)) {
                continue;
            }

            returnPlayerIds_.Add(friend.PlayerId);
        }

        return returnPlayerIds_;
    }

    /// <summary>
    /// Asks for one result starting at offset 0.
    /// </summary>
    public static void FindPlayer(string nameOrEmail_, Action<GSData> onSuccess_, Action<string> onFailed_) {
        FindPlayer(nameOrEmail_, 1, 0, onSuccess_, onFailed_);
    }

    #region Team Challenge

    /// <summary>
    /// The send's own success flag is ignored: after any completion the friends list is refetched,
    /// and onFinish_ gets that fetch's result.
    /// </summary>
    public static void SendFriendRequest(string toPlayerId_, Action<bool /* bSuccess_ */> onFinish_) {
        Action<bool /* bPreSuccess_ */> preFinish_ = delegate (bool bPreSuccess_) {
            GetFriends((bool bSuccess_, GameSparks.Api.Responses.GetTeamResponse response) => {
                RWUtils.Run(onFinish_, bSuccess_);
            });
        };

		// The retry lambda passes preFinish_ as the new onFinish_. After one retry the chain runs
		// two GetFriends fetches in turn before the caller's onFinish_.
		RWUtils.RWSend(
			new LogEventRequest_sendFriendRequest().Set_toPlayerId(toPlayerId_).SetDurable(true)
			, preFinish_
			, () => {
				SendFriendRequest(toPlayerId_, preFinish_);
			}
			, useSafeOperation_: false
		);
    }

    #endregion // Team Challenge
    #endregion // GameSparks Friends Queries

    //==========================================================================

    #region GameSparks.Api.Requests Requests

    #region GetTeam

    public static void GetTeamFriends(Action<bool /* bSuccess_ */, GameSparks.Api.Responses.GetTeamResponse> onFinish_) {
        // Asks for the "friendsList" team. On a timeout the same request is sent again with the
        // same callback, and the code keeps no retry count. Any other error reports false along
        // with the response, and the error is logged in both cases.
        new GameSparks.Api.Requests.GetTeamRequest().SetTeamType("friendsList").SetDurable(true).Send((response) => {
            if (!response.HasErrors) {
                if (onFinish_ != null) {
                    onFinish_(true, response);
                }
                RWDebug.LogSuccess("Get friends Susscessfully");
            } else {
                if (RWUtils.IsTimeout(response)) {
                    GetTeamFriends(onFinish_);
                } else if (onFinish_ != null) {
                    onFinish_(false, response);
                }

                RWDebug.Log("Get friends error " + response.Errors.JSON);
            }
        });
    }

    #endregion

    #region ScriptMessages

    /// <summary>
    /// A null or empty code, or a code that matches no name, is ignored. Every recognised type
    /// refetches the friends list.
    /// </summary>
    public static void OnScriptMessage(string extCode_, GSData messageData_) {
        if(RWUtils.GetIsNullOrEmpty(extCode_)) {
            return;
        }

        ScriptMessageType messageType = RWUtils.GetAsEnum<ScriptMessageType>(extCode_, string.Empty, ScriptMessageType.None);

        if (messageType == ScriptMessageType.None) {
            return;
        }

        switch (messageType) {
            case ScriptMessageType.FriendRequest: {
                string senderDisplayName = messageData_.GetString("senderDisplayName");
                string messageText = RWUIMultilanguageManager.GetString("Global", "Chat", "SentYouFriendRequest");
                messageText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(messageText, "has sent you a friend request.", "647");
                // Word order differs by language: for RU the text comes before the name, so
                // "<text> <name>"; otherwise "<name> <text>".
                if (UserProfile.CurrentLanguage == UserProfile.LanguageType.RU) {
                    FriendListMenu.ShowSimpleMessage(messageText + " " + senderDisplayName);
                } else {
                    FriendListMenu.ShowSimpleMessage(senderDisplayName + " " + messageText);
                }

                GetFriends();

                string name = messageData_.GetString("senderDisplayName");
                RWDebug.Log("Received Friend Request from " + name);
            } break;
            case ScriptMessageType.FriendRequestAccepted: {
                GetFriends();

                string name = messageData_.GetString("senderDisplayName");

                // Unlike the friend request notice above, the "now friends" notice appears only
                // while the friend list menu is valid; the fetch above runs either way.
                if (RWUtils.IsValid(FriendListMenu.Instance)) {
                    string youAndText = RWUIMultilanguageManager.GetString("Global", "Chat", "YouAnd");
                    youAndText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(youAndText, "You and", "593");

                    string areNowFriendsText = RWUIMultilanguageManager.GetString("Global", "Chat", "AreNowFriends");
                    areNowFriendsText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(areNowFriendsText, "are now friends.", "595");

                    FriendListMenu.ShowSimpleMessage(youAndText + " " + name + " " + areNowFriendsText);
                }

                if(RWDebug.IsDebug) {
                    RWDebug.Log("Received New Friend " + name);
                }
            } break;
            
            case ScriptMessageType.FriendRequestDeclined: {
                GetFriends();
            } break;

            case ScriptMessageType.CancelPendingRequest: {
                GetFriends();
            } break;

            case ScriptMessageType.RemovePlayer: {
                GetFriends();
            } break;
        }
    }

    #endregion // ScriptMessages

    #region FindPlayer

    /// <summary>
    /// The same string is sent as both display name and email, so the caller need not know which
    /// one was typed. A timeout re-sends with identical arguments; other errors are parsed into
    /// text for onFailed_. Success passes the response's script data.
    /// </summary>
    public static void FindPlayer(string nameOrMail_, int entryCount, int offset, Action<GSData> onSuccess_, Action<string> onFailed_) {
        new LogEventRequest_findPlayer()
            .Set_displayName(nameOrMail_)
            .Set_email(nameOrMail_)
            .Set_entryCount(entryCount)
            .Set_offset(offset)
            .SetDurable(true)
            .Send((response) => {
                if (RWDebug.IsDebug) {	/* This is temporary allowed */
                    RWDebug.LogDevelopmentOnly("Reported find player success: " + response.JSONString);
                }

                if (!response.HasErrors) {
                    if (onSuccess_ != null) {
                        onSuccess_(response.ScriptData);
                    }

                    if (RWDebug.IsDebug) {
                        RWDebug.LogSuccess("found players : " + response.ScriptData.JSON);
                    }
                } else {
                    if (RWUtils.IsTimeout(response)) {
                        FindPlayer(nameOrMail_, entryCount, offset, onSuccess_, onFailed_);
                    } else if (onFailed_ != null) {
                        onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                    }

                    RWDebug.LogGameSparksError("find player error JSON: " + response.JSONString);
                }
            });
    }
    #endregion // FindPlayer

    #region FriendRequest

    /// <summary>
    /// Sends the log event. The lambda given as the third argument re-enters this method with the
    /// same ids and callback, so a retried send reports through the same onFinish_.
    /// </summary>
    public static void AcceptFriendRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_) {
        RWUtils.RWSend<LogEventRequest_acceptFriendRequest, LogEventResponse>(
            new LogEventRequest_acceptFriendRequest().Set_otherPlayerId(playerId).Set_friendRequestId(friendRequestId).SetDurable(true), onFinish_
            , () => {
                AcceptFriendRequest(playerId, friendRequestId, onFinish_);
            }
            , useSafeOperation_: false
        );
    }

    /// <summary>
    /// Same shape as AcceptFriendRequest, sending the decline event.
    /// </summary>
    public static void DeclineFriendRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_) {
        RWUtils.RWSend<LogEventRequest_declineFriendRequest, LogEventResponse>(
            new LogEventRequest_declineFriendRequest().Set_otherPlayerId(playerId).Set_friendRequestId(friendRequestId).SetDurable(true), onFinish_
            , () => {
                DeclineFriendRequest(playerId, friendRequestId, onFinish_);
            }
            , useSafeOperation_: false
        );
    }

    /// <summary>
    /// Same shape, sending the cancel event for a request the local player sent.
    /// </summary>
    public static void CancelPendingFriendsRequest(string playerId, string friendRequestId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse /* response_ */> onFinish_) {
        RWUtils.RWSend<LogEventRequest_CancelPendingFriendRequest, LogEventResponse>(
            new LogEventRequest_CancelPendingFriendRequest().Set_otherPlayerId(playerId).Set_friendRequestId(friendRequestId).SetDurable(true), onFinish_
            , () => {
                CancelPendingFriendsRequest(playerId, friendRequestId, onFinish_);
            }
            , useSafeOperation_: false
        );
    }

    /// <summary>
    /// Only the friend's player id is needed; no request id is sent.
    /// </summary>
    public static void RemoveFriend(string friendId, Action<bool /* bSuccess_ */, GameSparks.Api.Responses.LogEventResponse> onFinish_) {
        RWUtils.RWSend<LogEventRequest_removeFriend, LogEventResponse>(
            new LogEventRequest_removeFriend().Set_friendPlayerId(friendId).SetDurable(true), onFinish_
            , () => {
                RemoveFriend(friendId, onFinish_);
            }
            , useSafeOperation_: false
        );
    }

    #endregion // FriendRequest

    #region Messages

    /// <summary>
    /// Wraps the single id in a one-item list for the multi-recipient request.
    /// </summary>
    public static void SendFriendMessage(string friendId, string message) {
        List<string> request = new List<string>();

        request.Add(friendId);
        SendFriendSMessage(request, message);
    }

    /// <summary>
    /// The request goes to every id in the list. On a timeout it is sent again; other errors are
    /// only logged, and no result reaches the caller.
    /// </summary>
    public static void SendFriendSMessage(List<string> friendIds, string message) {
        new SendFriendMessageRequest().SetFriendIds(friendIds).SetMessage(message).SetDurable(true).Send((response) => {
            if (!response.HasErrors) {
                RWDebug.LogSuccess("SendFriendMessage successfully");
            } else {
                if (RWUtils.IsTimeout(response)) {
                    SendFriendSMessage(friendIds, message);
                }

                RWDebug.LogGameSparksError("SendFriendMessage error JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// Posts to the "friendsList" team owned by the local player. A timeout is retried, and
    /// failures are only logged, since the method takes no callback.
    /// </summary>
    public static void SendFriendsTeamMessage(string message) {
        new SendTeamChatMessageRequest().SetMessage(message).SetTeamType("friendsList").SetOwnerId(ZalteNiaSparksManager.MyPlayerId).SetDurable(true).Send((response) => {
            if (!response.HasErrors) {
                RWDebug.LogSuccess("SendFriendsTeamMessage successfully");
            } else {
                if (RWUtils.IsTimeout(response)) {
                    SendFriendsTeamMessage(message);
                }

                RWDebug.LogGameSparksError("SendFriendsTeamMessage error " + response.Errors.JSON + " JSON: " + response.JSONString + " message " + message + " MyPlayerId " + ZalteNiaSparksManager.MyPlayerId);
            }
        });
    }

    #endregion // Messages

    #endregion // GameSparks.Api.Requests Requests
}
