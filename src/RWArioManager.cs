/*
 * Wraps the Ario client SDK in static methods for in-app purchases, leaderboards, achievements and
 * purchase validation. Init must run first, because it hands the SDK the package name and the
 * three public keys held in the public static fields, so those fields have to be set before it is
 * called. LaunchPurchaseFlow is the full purchase path: it makes the store purchase, passes it to
 * ZalteNiaSparksManager.BuyVirtualGoodsArio, consumes the token, and then reports a single bool.
 * PurchaseItem and ConsumeItem share a private token list: the first appends to it and the second
 * reads its newest entry. The other methods each send one request with fixed arguments and only
 * log the reply when RWDebug.IsDebug is set.
 */
using System;

public static class RWArioManager
{
    #region Others

    #region GetPleaseRunTheHameViaArioMessage

    /// <summary>
    /// Returns a fixed message string that does not depend on any SDK state, so it can be shown
    /// even when Init failed.
    /// </summary>
    public static string GetPleaseRunTheHameViaArioMessage()
    {
        return "بازی را از طریق کلاینت آریو اجرا کنید.";
    }

    #endregion

    #endregion

    #region IAB

    /// <summary>
    /// Passed to Ario.Init and to both Lock validation calls, each of which reads the field's
    /// current value when it runs.
    /// </summary>
    public static string packageName = "com.lorlatra.ixvenex";
    /// <summary>
    /// Passed to Ario.Init together with leaderboardPublicKey and achievementPublicKey, all read
    /// when Init runs.
    /// </summary>
    public static string iabPublicKey = "YOUR_IAB_PUBLIC_KEY";

    #region Init

    /// <summary>
    /// Returns the SDK's own result when the call completes, but logs any exception and maps it to
    /// ServiceUnavailable, so callers see the same value for a thrown error as for an unavailable
    /// client.
    /// </summary>
    public static Ario.Result Init()
    {
        try
        {
            var result = Ario.Init(packageName, iabPublicKey, leaderboardPublicKey, achievementPublicKey);

            if (RWDebug.IsDebug)
                RWDebug.Log("Ario Init: " + result);

            // This case is logged as an error even outside debug mode, while the ordinary result
            // is only logged in debug.
            if (result == Ario.Result.ServiceUnavailable)
                RWDebug.LogError("Ario ServiceUnavailable! Please run Ario client!");

            return result;
        }
        catch (Exception ex)
        {
            RWDebug.LogError("Ario Init: " + ex);
        }

        // Reached only after the catch block, because the try block returns on every path that
        // does not throw.
        return Ario.Result.ServiceUnavailable;
    }

    #endregion

    #region LaunchPurchaseFlow

    /// <summary>
    /// onFinish_ gets true only when the store purchase, the BuyVirtualGoodsArio call and the
    /// consume all succeed; every branch either calls it exactly once or passes it on to a new
    /// LaunchPurchaseFlow call.
    /// </summary>
    public static void LaunchPurchaseFlow(string sku, Action<bool> onFinish_)
    {
        if (RWDebug.IsDebug)
            RWDebug.Log("Ario LaunchPurchaseFlow sku " + sku + " ...");

        // Everything after this line runs inside the store callback, once the invoice for this sku
        // arrives.
        Ario.IAB.LaunchPurchaseFlow(sku, Ario.SkuType.Purchase, " payload", invoice_ =>
        {
            if (RWDebug.IsDebug)
                invoice_.Do(x =>
                {
                    string log = "LaunchPurchaseFlow";
                    log += "\nresult " + x.result;
                    log += "\ndeveloperPayload " + x.developerPayload;
                    log += "\nsku " + x.sku;
                    log += "\npurchaseToken " + x.purchaseToken;
                    log += "\norderId " + x.orderId;
                    log += "\npurchaseState " + x.purchaseState;
                    log += "\npurchaseTime " + x.purchaseTime;
                    log += "\npackageName " + x.packageName;
                    RWDebug.Log(log);
                });

            // A result other than Ok ends the flow with false, and BuyVirtualGoodsArio is not
            // called.
            if (invoice_.result == Ario.Result.Ok)
            {
                // The quantity is always 1. The consume waits for this callback, so if the call
                // reports failure the purchase token is left unconsumed.
                ZalteNiaSparksManager.BuyVirtualGoodsArio(invoice_.sku, 1, invoice_.GetGSData("62"), (gsBSuccess_, gsResponse_) =>
                {
                    if (gsBSuccess_)
                    {
                        if (RWDebug.IsDebug)
                            RWDebug.Log("Consuming " + invoice_.sku + "...");

                        // The consume result decides the reported outcome, so a purchase that
                        // BuyVirtualGoodsArio accepted but that fails to consume still reports
                        // false.
                        Ario.IAB.Consume(invoice_.purchaseToken, consume_response_ =>
                        {
                            if (RWDebug.IsDebug)
                            {
                                string log = "consume_response_ result " + consume_response_.result;
                                log += "\nsku " + consume_response_.sku;
                                log += "\nprice " + consume_response_.price;
                                RWDebug.Log(log);
                            }

                            onFinish_.Run(consume_response_.result == Ario.Result.Ok);
                        });
                    }
                    else if (gsResponse_.Get(x => x.Errors).Get(x => x.GetString("error")) == "DUPLICATED_PURCHASE")
                    {
                        // On a DUPLICATED_PURCHASE error, the token to consume is read from the
                        // response's script data rather than from this invoice.
                        Ario.IAB.Consume(gsResponse_.Get("A91", x => x.ScriptData).Get("B91", x => x.GetString("purchaseToken")), consume_response_ =>
                            {
                                if (RWDebug.IsDebug)
                                {
                                    string log = "DUPLICATED_PURCHASE result " + consume_response_.result;
                                    log += "\nsku " + consume_response_.sku;
                                    log += "\nprice " + consume_response_.price;
                                    RWDebug.Log(log);
                                }

                                // When the earlier token consumes with Ok, the whole flow starts
                                // again with the same sku and callback, so the caller receives the
                                // result of the retried purchase instead of this one.
                                if (consume_response_.result == Ario.Result.Ok)
                                    LaunchPurchaseFlow(sku, onFinish_);
                                else
                                    onFinish_.Run(false);
                            });
                    }
                    else
                        onFinish_.Run(false);
                });
            }
            else
                onFinish_.Run(false);
        });
    }

    #endregion

    #region PurchaseItem

    /// <summary>
    /// A simpler purchase that skips BuyVirtualGoodsArio and gives the caller no callback; the
    /// tokens it receives are kept in PurchaseToken for ConsumeItem.
    /// </summary>
    public static void PurchaseItem(string sku)
    {
        Ario.IAB.LaunchPurchaseFlow(sku, Ario.SkuType.Purchase, "payload", invoice =>
        {
            if (RWDebug.IsDebug)
            {
                string log = string.Empty;
                log += "\nresult " + invoice.result;
                log += "\ndeveloperPayload " + invoice.developerPayload;
                log += "\nsku " + invoice.sku;
                log += "\npurchaseToken " + invoice.purchaseToken;
                log += "\norderId " + invoice.orderId;
                log += "\npurchaseState " + invoice.purchaseState;
                log += "\npurchaseTime " + invoice.purchaseTime;
                log += "\npackageName " + invoice.packageName;
                RWDebug.Log(log);
            }
            // Runs on every callback, with no check of invoice.result before the token is stored.
            PurchaseToken.Add(invoice.purchaseToken);
        });
    }

    #endregion

    #region ConsumeItem

    /// <summary>
    /// Written by PurchaseItem and read by ConsumeItem; no method here removes entries, so the list
    /// only grows while the app runs.
    /// </summary>
    private static System.Collections.Generic.List<string> PurchaseToken = new System.Collections.Generic.List<string>();
    /// <summary>
    /// A non-empty argument takes priority; otherwise the newest stored token is used. Example:
    /// with ["a","b"] stored, a call with no argument consumes "b", a call with "c" consumes "c",
    /// and with an empty list and no argument it logs "failed" and sends nothing.
    /// </summary>
    public static void ConsumeItem(string purchaseToken = "")
    {
        // The index of the last entry, which is -1 when the list is empty; that is the case the
        // next check skips.
        var LenPurchaseToken = PurchaseToken.Count - 1;
        string str = string.Empty;
        if (LenPurchaseToken != -1)
        {
            str = PurchaseToken[LenPurchaseToken];
        }
        // Checked after the list lookup so that an explicit token overrides the stored one.
        if (purchaseToken != string.Empty)
        {
            str = purchaseToken;
        }
        // Stops the one case in which neither source supplies a token: an empty list with no
        // argument.
        if (PurchaseToken.Count > 0 || purchaseToken != string.Empty)
        {
            // The consume result is only logged. str stays in PurchaseToken, so a second call with
            // no argument targets the same token again.
            Ario.IAB.Consume(str, invoicec =>
            {
                if (RWDebug.IsDebug)
                {
                    string log = string.Empty;
                    log += "\nresult " + invoicec.result;
                    log += "\nsku " + invoicec.sku;
                    log += "\nprice " + invoicec.price;
                    RWDebug.Log(log);
                }
            });
        }
        else
        {
            RWDebug.Log("failed");
        }
    }

    #endregion

    #region GetInventory

    public static void GetInventory()
    {
        // Requests the owned items of type Purchase; the reply is only logged, in debug mode.
        Ario.IAB.GetInventory(Ario.SkuType.Purchase, invoice => {
            if (RWDebug.IsDebug)
            {

                string returnDebug = string.Empty;

                returnDebug += "result " + invoice.result;
                returnDebug += "result_number " + invoice.result_number;

                // The loop bound is result_number, not purchases.Length, so the loop relies on the
                // two agreeing.
                for (int i = 0; i < invoice.result_number; i++)
                {
                    returnDebug += "\ntitle " + invoice.purchases[i].title;
                    returnDebug += "\ndeveloperPayload " + invoice.purchases[i].developerPayload;
                    returnDebug += "\nsku " + invoice.purchases[i].sku;
                    returnDebug += "\npurchaseToken " + invoice.purchases[i].purchaseToken;
                    returnDebug += "\norderId " + invoice.purchases[i].orderId;
                    returnDebug += "\npurchaseState " + invoice.purchases[i].purchaseState;
                    returnDebug += "\npurchaseTime " + invoice.purchases[i].purchaseTime;
                    returnDebug += "\npackageName:" + invoice.purchases[i].packageName;

                }


                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region GetLeaderboard

    public static void GetLeaderboard()
    {
        // Fetches the leaderboard definitions; the reply is only logged.
        Ario.Leaderboard.GetLeaderboards(leaderboards => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "\nresult:" + leaderboards.result;//The request result
                returnDebug += "\nresult_number:" + leaderboards.result_number;//Count leaderboard
                returnDebug += "board:";

                // As with the inventory, result_number bounds the loop over the message array.
                for (int i = 0; i < leaderboards.result_number; i++)
                {
                    returnDebug += "\n" + leaderboards.message[i];
                    returnDebug += "\n id:" + leaderboards.message[i].id;
                    returnDebug += "\ncheat_range:" + leaderboards.message[i].cheat_range;
                    returnDebug += "\nicon_id:" + leaderboards.message[i].icon_id;
                    returnDebug += "\nsort_order:" + leaderboards.message[i].sort_order;
                    returnDebug += "\nname:" + leaderboards.message[i].name;
                    returnDebug += "\nreplace_best_only:" + leaderboards.message[i].replace_best_only;

                }

                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region SubmitScore

    public static void SubmitScore()
    {
        // The score and message are fixed. The board is whatever leaderboardId holds when the call
        // runs, which is 11 unless it has been changed.
        long score = 200;//Score to submit
        int id = leaderboardId;
        string message = "my best score";//score submittion message.
        Ario.Leaderboard.SubmitScore(score, id, message, ScoreSubmit => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "\n" + ScoreSubmit;
                returnDebug += "\n is_best:" + ScoreSubmit.is_best;
                returnDebug += "\nnamespace_id:" + ScoreSubmit.namespace_id;
                returnDebug += "\nresult:" + ScoreSubmit.result;//The request result
                returnDebug += "\n score:" + ScoreSubmit.score;//Score
                returnDebug += "\nsubmission_timestamp:" + ScoreSubmit.submission_timestamp;
                returnDebug += "\n userID:" + ScoreSubmit.user_id;
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region GetScores

    public static void GetScores()
    {
        // Together these ask for the first page: all users, all time, skipping 0 entries and
        // taking up to 30.
        Ario.CollectionType collectionType = Ario.CollectionType.ALL_USER;
        Ario.TimeFrame timeFrame = Ario.TimeFrame.ALL_TIME;
        int skipCount = 0;
        int quantity = 30;

        Ario.Leaderboard.GetScores(leaderboardId, collectionType, timeFrame, skipCount, quantity, allScores => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "\nresult:" + allScores.result;//The request result
                // The null check lets a reply with no ranked users still log its result.
                for (int i = 0; ((allScores.leaderboard != null) && (i < allScores.leaderboard.Length)); i++)//Array of ranked users
                {
                    returnDebug += "\n" + allScores.leaderboard[i];
                    returnDebug += "\nnickname:" + allScores.leaderboard[i].nickname;
                    returnDebug += " level:" + allScores.leaderboard[i].level;
                    returnDebug += " rank:" + allScores.leaderboard[i].rank;
                    returnDebug += " score:" + allScores.leaderboard[i].score;//Score
                    returnDebug += " user_id:" + allScores.leaderboard[i].user_id;
                    returnDebug += " avatar_id:" + allScores.leaderboard[i].avatar_id;
                }
                returnDebug += "\n" + allScores.namespace1.id;
                returnDebug += "" + allScores.namespace1.name;
                returnDebug += " " + allScores.namespace1.sort_order;//sort_order
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region OnGetUserRank

    public static void OnGetUserRank()
    {
        Ario.CollectionType collectionType = Ario.CollectionType.ALL_USER;
        Ario.TimeFrame timeFrame = Ario.TimeFrame.ALL_TIME;
        // Asks for one entry on page 1, which is the current user's own rank on leaderboardId.
        int page_num = 1;
        int item_num = 1;

        Ario.Leaderboard.GetMyRank(leaderboardId, collectionType, timeFrame, item_num, page_num, allScores => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "\nresult:" + allScores.result;//The request result
                for (int i = 0; ((allScores.leaderboard != null) && (i < allScores.leaderboard.Length)); i++)//Array of ranked users
                {
                    returnDebug += "\n" + allScores.leaderboard[i];
                    returnDebug += "\nnickname:" + allScores.leaderboard[i].nickname;
                    returnDebug += " level:" + allScores.leaderboard[i].level;
                    returnDebug += " rank:" + allScores.leaderboard[i].rank;
                    returnDebug += " score:" + allScores.leaderboard[i].score;//Score
                    returnDebug += " user_id:" + allScores.leaderboard[i].user_id;
                    returnDebug += " avatar_id:" + allScores.leaderboard[i].avatar_id;
                }
                returnDebug += "\n" + allScores.namespace1.id;
                returnDebug += " " + allScores.namespace1.name;
                returnDebug += " " + allScores.namespace1.sort_order;//sort_order
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region ViewAchievements

    /// <summary>
    /// Fetches the game's achievement definitions; the loop allows for a null message array.
    /// </summary>
    public static void GameAchievement()
    {
        Ario.Achievement.GetGameAchievements(achievements => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "result:" + achievements.result;
                returnDebug += "\nresult_number:" + achievements.result_number;
                for (int i = 0; ((achievements.message != null) && (i < achievements.message.Length)); i++)
                {
                    returnDebug += "\nname " + achievements.message[i].name;
                    returnDebug += "\nachievement_id " + achievements.message[i].achievement_id;
                    returnDebug += "\nactive " + achievements.message[i].active;
                    returnDebug += "\ndescription" + achievements.message[i].description;
                    returnDebug += "\ninit_value " + achievements.message[i].init_value;
                    returnDebug += "\nset_value " + achievements.message[i].set_value;

                }

                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region GetUserStatus

    /// <summary>
    /// Read when each of GetUserStatus, IncrementValue, SetValue, OnUnlockAchievement and
    /// ResetUserStatus runs, so changing it changes which achievement all of them target.
    /// </summary>
    public static int achievement_id = 14;

    /// <summary>
    /// Reads the current user's status for achievement_id and logs every field of the reply.
    /// </summary>
    public static void GetUserStatus()
    {
        int userAchievementId = achievement_id;
        Ario.Achievement.GetUserStatus(userAchievementId, Achievement => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "result:" + Achievement.result;
                returnDebug += "\ndate " + Achievement.date;
                returnDebug += "\naccepted " + Achievement.accepted;
                returnDebug += "\nvalue " + Achievement.value;
                returnDebug += "\nname " + Achievement.name;
                returnDebug += "\nachievement_id " + Achievement.achievement_id;
                returnDebug += "\nactive " + Achievement.active;
                returnDebug += "\ndescription" + Achievement.description;
                returnDebug += "\ninit_value " + Achievement.init_value;
                returnDebug += "\nset_value " + Achievement.set_value;
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region OnIncrementValue

    /// <summary>
    /// Increases the achievement by one step; the detail fields are only logged when the result is
    /// Ok.
    /// </summary>
    public static void IncrementValue()
    {
        int step = 1;
        int userAchievementId = achievement_id;

        Ario.Achievement.IncrementValue(userAchievementId, step, Achievement => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "result:" + Achievement.result;
                if (Achievement.result == Ario.Result.Ok)
                {
                    returnDebug += "\ndate " + Achievement.date;
                    returnDebug += "\naccepted " + Achievement.accepted;
                    returnDebug += "\nvalue " + Achievement.value;
                    returnDebug += "\nname " + Achievement.name;
                    returnDebug += "\nachievement_id " + Achievement.achievement_id;
                    returnDebug += "\nactive " + Achievement.active;
                    returnDebug += "\ndescription" + Achievement.description;
                    returnDebug += "\ninit_value " + Achievement.init_value;
                    returnDebug += "\nset_value " + Achievement.set_value;
                }
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region OnSetValue

    /// <summary>
    /// Sends 3 through SetStep for achievement_id; as with IncrementValue, the details are only
    /// logged on Ok.
    /// </summary>
    public static void SetValue()
    {
        int value = 3;
        int userAchievementId = achievement_id;
        int incrementalStep = value;

        Ario.Achievement.SetStep(userAchievementId, incrementalStep, Achievement => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "result:" + Achievement.result;
                if (Achievement.result == Ario.Result.Ok)
                {
                    returnDebug += "\ndate " + Achievement.date;
                    returnDebug += "\naccepted " + Achievement.accepted;
                    returnDebug += "\nvalue " + Achievement.value;
                    returnDebug += "\nname " + Achievement.name;
                    returnDebug += "\nachievement_id " + Achievement.achievement_id;
                    returnDebug += "\nactive " + Achievement.active;
                    returnDebug += "\ndescription" + Achievement.description;
                    returnDebug += "\ninit_value " + Achievement.init_value;
                    returnDebug += "\nset_value " + Achievement.set_value;
                }
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region OnUnlockAchievement

    /// <summary>
    /// Unlocks achievement_id for the user and logs the details only on Ok.
    /// </summary>
    public static void OnUnlockAchievement()
    {
        int userAchievementId = achievement_id;
        Ario.Achievement.UnlockAchievement(userAchievementId, Achievement => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "result:" + Achievement.result;
                if (Achievement.result == Ario.Result.Ok)
                {
                    returnDebug += "\naccepted " + Achievement.accepted;
                    returnDebug += "\ndate " + Achievement.date;
                    returnDebug += "\nname " + Achievement.name;
                    returnDebug += "\nachievement_id " + Achievement.achievement_id;
                    returnDebug += "\nactive " + Achievement.active;
                    returnDebug += "\ndescription" + Achievement.description;
                    returnDebug += "\ninit_value " + Achievement.init_value;
                    returnDebug += "\nset_value " + Achievement.set_value;
                }
                RWDebug.Log(returnDebug);
            }
        });
    }

    #endregion

    #region OnResetUserStatus

    /// <summary>
    /// Resets the user's status for achievement_id; only the result code is logged.
    /// </summary>
    public static void ResetUserStatus()
    {
        int userAchievementId = achievement_id;
        Ario.Achievement.ResetStatus(userAchievementId, Achievement => {
            if (RWDebug.IsDebug)
            {
                RWDebug.Log("result:" + Achievement.result);
            }
        });
    }

    #endregion

    #region OnShowAchievements

    /// <summary>
    /// Passes the call straight to Ario.Achievement.ShowAchievements, with no callback and no
    /// result.
    /// </summary>
    public static void ShowAchievements()
    {
        Ario.Achievement.ShowAchievements();
    }

    #endregion

    #region ValidatePurchase

    /// <summary>
    /// A blocking check: the result comes back from the call and the order id through the out
    /// parameter, and both are only logged.
    /// </summary>
    public static void ValidatePurchase()
    {
        string orderId;
        var result = Ario.Lock.ValidatePurchaseSync(packageName, out orderId);
        if (RWDebug.IsDebug)
        {
            string returnDebug = string.Empty;
            returnDebug += "\nresult " + result;
            returnDebug += "\norderId " + orderId;
            RWDebug.Log(returnDebug);
        }

    }

    /// <summary>
    /// Sends developer payload 123 and produces two results: one returned by the call and logged
    /// right after it, and one passed to the callback together with the payload and the order id.
    /// </summary>
    public static void ValidateAsync()
    {
        int payload = 123;
        int developerPayload = payload;

        Ario.LockResultCode result = Ario.Lock.ValidatePurchaseAsync(packageName, developerPayload, (devPayload, orderID, result2) => {
            if (RWDebug.IsDebug)
            {
                string returnDebug = string.Empty;
                returnDebug += "\nresult " + result2;
                returnDebug += "\npayload " + devPayload;
                returnDebug += "\norderId " + orderID;
                RWDebug.Log(returnDebug);
            }
        });

        if (RWDebug.IsDebug)
            RWDebug.Log(result);
    }

    #endregion

    #endregion

    #region Leaderboard

    /// <summary>
    /// Passed to Ario.Init, so it has to hold its final value before Init runs.
    /// </summary>
    public static string leaderboardPublicKey = string.Empty;
    /// <summary>
    /// The board used by SubmitScore, GetScores and OnGetUserRank, read each time they run.
    /// </summary>
    public static int leaderboardId = 11;

    #endregion

    #region Achievement

    /// <summary>
    /// Passed to Ario.Init as its last key, so like the other keys it must be set before Init.
    /// </summary>
    public static string achievementPublicKey = string.Empty;

    #endregion
}
