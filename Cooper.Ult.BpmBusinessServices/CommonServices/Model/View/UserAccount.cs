/*
 * A signed-in user's identity, department and contact details. PurchasingRequestSubmit passes
 * DomainUserName to the workflow engine as the user who completes the task, and that name must
 * equal the task's holder, ignoring case.
 */
namespace Cooper.Ult.BpmBusinessServices.CommonServices.Model.View
{
    public class UserAccount
    {
        public string Token { get; set; }

        public string Tkn { get; set; }

        public int UserId { get; set; }

        public string UserGuid { get; set; }

        public string UserCode { get; set; }

        public string UserLoginName { get; set; }

        public string UserRealName { get; set; }

        public int UserState { get; set; }

        public int DeptId { get; set; }

        public string DeptGuid { get; set; }

        public string DeptName { get; set; }

        public string UserEmail { get; set; }

        public string UserTelephone { get; set; }

        public string UserMobile { get; set; }

        public string UserPassword { get; set; }

        public int UserGender { get; set; }

        public string Lang { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// Domain\LoginName: the name under which the workflow engine knows the user.
        /// </summary>
        public string DomainUserName { get; set; }
    }
}
