// Stand-in for the game's server: the answers to its HTTP callbacks (game status, intro asset bundles,
// UI strings, name and e-mail availability, e-mail validation, password reset, logs before login).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        /// <summary>A message that the server would have e-mailed (kept here: no mail leaves the process).</summary>
        public class OutgoingMail
        {
            public string To;
            public string Subject;
            public string Text;
        }

        #region Variables
        /// <summary>The e-mails the server would have sent (password reset, validation), oldest first.</summary>
        public readonly List<OutgoingMail> Outbox = new List<OutgoingMail>();

        /// <summary>The logs sent before login (SEND_LOG), as received.</summary>
        public readonly List<string> ReceivedLogs = new List<string>();
        #endregion

        #region Callbacks
        /// <summary>The JSON body of the callback name_ with the query arguments args_.</summary>
        public string AnswerCallback(string name_, NameValueCollection args_)
        {
            switch (name_)
            {
                case "GAME_STATUS":
                {
                    GSData status_ = new GSData(_gameStatus);
                    GSData versions_ = status_.GetGSData("versions");
                    string platform_ = args_["platform"] ?? "PC";
                    string version_ = versions_ == null ? null : (versions_.GetString(platform_) ?? versions_.GetString("PC"));
                    return GSJson.To(Obj("version", version_ ?? string.Empty,
                        "statusData", Obj("underMaintenance", status_.GetBoolean("underMaintenance") ?? false)));
                }
                case "GET_INTROSCENE_ASSETBUNDELS":
                    return GSJson.To(CopyObject(_introAssetBundles));
                case "GET_UI_LANGUAGE":
                    return GSJson.To(Obj("success", true, "data", UILanguage(args_["languagetype"] ?? "EN")));
                case "CHECK_USERNAME_AVAILABILITY":
                    return GSJson.To(FindPlayerByNameOrEmail(args_["username"]) == null ? Obj("result", "success") : Obj("result", "taken"));
                case "CHECK_EMAIL_AVAILABILITY":
                {
                    // "data" is "<e-mail>&<player id>"; the query parser splits it at '&'.
                    string email_ = (args_["data"] ?? string.Empty).Split('&')[0];
                    PlayerRecord owner_ = FindPlayerByNameOrEmail(email_);
                    return GSJson.To(owner_ == null || owner_.Id == CurrentPlayerId ? Obj("result", "success") : Obj("result", "taken"));
                }
                case "SEND_LOG":
                    ReceivedLogs.Add(args_["logdata"]);
                    return GSJson.To(Obj("result", "success"));
                case "EMAIL_SEND":
                {
                    PlayerRecord player_ = FindPlayerByNameOrEmail(args_["userName"]);
                    if (player_ == null) return GSJson.To(Obj("errors", Obj("userName", "UNRECOGNISED")));
                    Outbox.Add(new OutgoingMail { To = player_.GetString("email"), Subject = "Validate your account",
                        Text = "The account " + player_.UserName + " is active." });
                    return GSJson.To(Obj("result", "success"));
                }
                case "CHANGE_PASSWORD_REQUEST":
                {
                    PlayerRecord player_ = FindPlayerByNameOrEmail(args_["userOrEmail"]);
                    if (player_ == null) return GSJson.To(Obj("message", "NO_SUCH_USER"));
                    string token_ = NewId();
                    player_.SetString("passwordResetToken", token_);
                    SavePlayers();
                    Outbox.Add(new OutgoingMail { To = player_.GetString("email"), Subject = "Password reset",
                        Text = "Password reset code for " + player_.UserName + ": " + token_ });
                    return GSJson.To(Obj("message", "success"));
                }
                default:
                    return GSJson.To(Obj("errors", Obj("callback", "UNKNOWN")));
            }
        }

        /// <summary>Sets a new password with the code of a password-reset e-mail (the Outbox); false for a wrong code.</summary>
        public bool ResetPassword(string userOrEmail_, string code_, string newPassword_)
        {
            PlayerRecord player_ = FindPlayerByNameOrEmail(userOrEmail_);
            if (player_ == null || string.IsNullOrEmpty(code_) || player_.GetString("passwordResetToken") != code_) return false;
            SetPassword(player_, newPassword_);
            player_.SetString("passwordResetToken", null);
            SavePlayers();
            return true;
        }
        #endregion
    }
}
