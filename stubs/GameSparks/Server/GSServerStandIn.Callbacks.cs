// Stand-in for the game's server: the bundle downloads of its bundle lists, and the answers to its HTTP callbacks
// (game status, intro asset bundles, UI strings, name and e-mail availability, e-mail validation, password reset,
// logs before login).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;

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

        /// <summary>The logs sent before login (SEND_LOG) and the errors reported after it (logError), as received.</summary>
        public readonly List<string> ReceivedLogs = new List<string>();
        #endregion

        #region Asset bundles
        /// <summary>
        /// The body served at url_, or null when url_ is no address (main or backup) in the server's bundle lists
        /// (the intro list and the login configuration's "assetBundles"). A bundle is named by its type (its
        /// address ends in it). Its body is a bundle file's header and the name, with no asset list (each asset
        /// the code asks for is the one the host put there, else a blank placeholder); the manifest's body lists
        /// each bundle with its version hash, the MD5 of its body, one a line; the "MD5" entry's body is the
        /// checksum list that the client compares with the files it stored, "md5 *name/__data" a line.
        /// </summary>
        public string AnswerAssetBundle(string url_)
        {
            List<GSData> entries_ = new List<GSData>();
            entries_.AddRange(new GSData(_introAssetBundles).GetGSDataList("assetBundlesIntro") ?? new List<GSData>());
            entries_.AddRange(LoginConfig.GetGSDataList("assetBundles") ?? new List<GSData>());
            entries_.RemoveAll(x => x == null);
            GSData asked_ = entries_.Find(x => x.BaseData.Values.Contains(url_));
            if (asked_ == null) return null;
            string askedType_ = asked_.GetString("type");
            if (askedType_ != "Manifest" && askedType_ != "MD5") return AssetBundleBody(askedType_);
            List<string> lines_ = new List<string>();
            foreach (GSData entry_ in entries_)
            {
                string type_ = entry_.GetString("type");
                if (type_ == "Manifest" || type_ == "MD5") continue;
                string md5_ = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(AssetBundleBody(type_)))).ToLowerInvariant();
                lines_.Add(askedType_ == "Manifest" ? type_ + " " + md5_ : md5_ + " *" + type_ + "/__data");
            }
            return string.Join("\n", lines_);
        }

        /// <summary>The file of the bundle named name_: the header of a bundle file, then its name.</summary>
        static string AssetBundleBody(string name_)
        {
            return "UnityFS\0" + name_;
        }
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
