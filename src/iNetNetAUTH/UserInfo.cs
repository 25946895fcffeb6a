using System;
using System.Data;
using System.Data.SqlClient;
using FT.GenericBL;

namespace iNetNetAUTH
{
    /// <summary>
    /// A WebAdmin user (login id within a group), read from the WebAdmin database.
    /// </summary>
    public class UserInfo
    {
        public UserInfo()
        {
            UserId = string.Empty;
            GroupId = string.Empty;
        }

        public string UserId { get; set; }
        public string GroupId { get; set; }

        /// <summary>
        /// True when stp_GetUserDetails returned the user.
        /// </summary>
        public bool IsValidUser { get; set; }

        /// <summary>
        /// bODINUser of the user: the user also trades through an ODIN manager.
        /// </summary>
        public bool IsODINUser { get; set; }

        /// <summary>
        /// Reads the user through stp_GetUserDetails (user id, group id) on
        /// GenericConfigManager.WEBADMIN_CONN_STRING, fills this object and returns it.
        /// A user that is not found comes back with IsValidUser false. Database errors are
        /// thrown to the caller (CommonMethods.SetUserInfo logs them).
        /// </summary>
        public UserInfo GetUserDetails(string strpUserId, string strpGroupId)
        {
            UserId = strpUserId == null ? string.Empty : strpUserId.Trim();
            GroupId = strpGroupId == null ? string.Empty : strpGroupId.Trim();
            IsValidUser = false;
            IsODINUser = false;

            DataTable dtUser = new DataTable();
            using (SqlConnection conWebAdmin = new SqlConnection(GenericConfigManager.WEBADMIN_CONN_STRING))
            {
                // Positional parameters: the procedure takes the user id, then the group id.
                SqlCommand cmdUser = new SqlCommand("Exec stp_GetUserDetails @p0, @p1", conWebAdmin);
                cmdUser.Parameters.AddWithValue("@p0", UserId);
                cmdUser.Parameters.AddWithValue("@p1", GroupId);
                SqlDataAdapter daUser = new SqlDataAdapter(cmdUser);
                daUser.Fill(dtUser);
            }

            if (dtUser.Rows.Count > 0)
            {
                IsValidUser = true;
                if (dtUser.Columns.Contains("bODINUser"))
                {
                    string strODINUser = Convert.ToString(dtUser.Rows[0]["bODINUser"]).Trim().ToUpper();
                    IsODINUser = (strODINUser == "TRUE" || strODINUser == "1" || strODINUser == "Y");
                }
            }
            return this;
        }
    }
}
