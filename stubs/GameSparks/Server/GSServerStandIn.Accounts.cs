// Stand-in for the game's server: registration, authentication and account changes.
using System;
using System.Collections.Generic;

namespace GameSparks.Core
{
    public partial class GSServerStandIn
    {
        #region Authentication
        /// <summary>
        /// Logs in by user name or e-mail and password. An unknown name or a wrong password both answer
        /// {"DETAILS":"UNRECOGNISED"}; success answers the player's id and name and, as scriptData, the
        /// login configuration of the data folder.
        /// </summary>
        GSData Authenticate(GSData request_)
        {
            string name_ = request_.GetString("userName");
            string password_ = request_.GetString("password");
            PlayerRecord player_ = FindPlayerByNameOrEmail(name_);
            if (player_ == null || !CheckPassword(player_, password_))
            {
                return ErrorResponse(request_, "DETAILS", "UNRECOGNISED");
            }

            GSData scriptData_ = request_.GetGSData("scriptData");
            if (scriptData_ != null)
            {
                string device_ = scriptData_.GetString("localDeviceUniqueID");
                if (device_ != null) player_.SetString("lastAuthenticationCheckUniqueId", device_);
                string deviceType_ = scriptData_.GetString("device");
                if (deviceType_ != null) player_.SetString("device", deviceType_);
            }
            player_.SetLong("lastLogin", NowMillis());
            StartSession(player_.Id);
            SavePlayers();
            return AuthenticatedResponse(request_, player_, false, LoginScriptData(player_));
        }

        GSData AuthenticatedResponse(GSData request_, PlayerRecord player_, bool bNewPlayer_, Dictionary<string, object> scriptData_)
        {
            GSData response_ = NewResponse(request_);
            response_.BaseData["authToken"] = NewId();
            response_.BaseData["displayName"] = player_.DisplayName;
            response_.BaseData["newPlayer"] = bNewPlayer_;
            response_.BaseData["userId"] = player_.Id;
            response_.BaseData["scriptData"] = scriptData_;
            return response_;
        }

        /// <summary>The login configuration of the data folder (the same for every player).</summary>
        Dictionary<string, object> LoginScriptData(PlayerRecord player_)
        {
            return CopyObject(_loginConfig);
        }
        #endregion

        #region Registration
        /// <summary>
        /// Makes an account and logs it in. A taken user name answers {"USERNAME":"TAKEN"}; a taken or
        /// malformed e-mail and an empty password answer {"message": EmailAlreadyExists | EmailIsInvalid |
        /// PasswordIsInvalid}. Success answers scriptData {"message":"success"}. No e-mail is sent: the
        /// account can log in at once.
        /// </summary>
        GSData Register(GSData request_)
        {
            string userName_ = request_.GetString("userName");
            string password_ = request_.GetString("password");
            string displayName_ = request_.GetString("displayName");
            GSData scriptData_ = request_.GetGSData("scriptData");
            string email_ = scriptData_ == null ? null : scriptData_.GetString("email");

            string error_ = CheckNewAccountDetails(null, userName_, password_, email_);
            if (error_ != null) return error_ == "TAKEN" ? ErrorResponse(request_, "USERNAME", "TAKEN") : ErrorResponse(request_, "message", error_);

            string id_ = CreateAccount(userName_, password_, email_, displayName_);
            PlayerRecord player_ = Player(id_);
            StartSession(id_);
            return AuthenticatedResponse(request_, player_, true, Obj("message", "success"));
        }

        /// <summary>Null when the details are usable; else "TAKEN" or the message name of the fault.</summary>
        string CheckNewAccountDetails(PlayerRecord self_, string userName_, string password_, string email_)
        {
            if (string.IsNullOrEmpty(userName_)) return "UsernameAlreadyExists";
            PlayerRecord sameName_ = FindPlayerByNameOrEmail(userName_);
            if (sameName_ != null && (self_ == null || sameName_.Id != self_.Id)) return "TAKEN";
            if (string.IsNullOrEmpty(password_)) return "PasswordIsInvalid";
            if (email_ != null)
            {
                if (email_.Length > 0 && (email_.IndexOf('@') <= 0 || email_.IndexOf('@') == email_.Length - 1)) return "EmailIsInvalid";
                PlayerRecord sameEmail_ = email_.Length == 0 ? null : FindPlayerByNameOrEmail(email_);
                if (sameEmail_ != null && (self_ == null || sameEmail_.Id != self_.Id)) return "EmailAlreadyExists";
            }
            return null;
        }

        /// <summary>
        /// Gives the logged-in account a user name, display name, password and e-mail (registering a
        /// player that came in by a platform); the same faults as a registration.
        /// </summary>
        GSData ChangeUserDetails(GSData request_, PlayerRecord player_)
        {
            string userName_ = request_.GetString("userName") ?? player_.UserName;
            string newPassword_ = request_.GetString("newPassword");
            string oldPassword_ = request_.GetString("oldPassword");
            GSData scriptData_ = request_.GetGSData("scriptData");
            string email_ = scriptData_ == null ? null : scriptData_.GetString("email");

            if (oldPassword_ != null && !CheckPassword(player_, oldPassword_))
                return ErrorResponse(request_, "DETAILS", "UNRECOGNISED");

            string error_ = CheckNewAccountDetails(player_, userName_, newPassword_ ?? "unchanged", email_);
            if (error_ != null) return error_ == "TAKEN" ? ErrorResponse(request_, "USERNAME", "TAKEN") : ErrorResponse(request_, "message", error_);

            player_.SetString("userName", userName_);
            string displayName_ = request_.GetString("displayName");
            if (!string.IsNullOrEmpty(displayName_)) player_.DisplayName = displayName_;
            if (newPassword_ != null) SetPassword(player_, newPassword_);
            if (email_ != null) player_.SetString("email", email_);
            return ScriptResponse(request_, Obj("message", "success"));
        }
        #endregion
    }
}
