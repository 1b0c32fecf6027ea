/*
 * One PurchasingRequest row: its organisation, its request details and a DOA pair of amounts for
 * each of five approval steps. From the PR, PurchasingRequestSubmit.Work reads only the pair of
 * the current step and passes it unchanged to the workflow engine.
 */
using System;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Data
{
    /// <summary>
    /// A purchasing request (PR): a row of PurchasingRequest. Each approval step has a DOA pair: the
    /// amount from which (DaYuDengYu, "greater or equal") and below which (XiaoYu, "less") it decides.
    /// </summary>
    public class PurchasingRequest
    {
        public string Id { get; set; }

        public DateTime CreateDate { get; set; }

        public string CreateUserCode { get; set; }

        public DateTime ModifyDate { get; set; }

        public string ModifyUserCode { get; set; }

        public int DelStatus { get; set; }

        public string ProcessId { get; set; }

        public string RegionId { get; set; }

        public string RegionName { get; set; }

        public string RegionType { get; set; }

        public string CountryId { get; set; }

        public string CountryName { get; set; }

        public string CountryType { get; set; }

        public string PlantId { get; set; }

        public string PlantName { get; set; }

        public string PlantType { get; set; }

        public string DepartmentId { get; set; }

        public string DepartmentName { get; set; }

        public string DepartmentType { get; set; }

        public string LineName { get; set; }

        /// <summary>
        /// Work sends this value with PR_APPresidentr_DOA_XiaoYu for the APPresident step. A pair
        /// that was never filled stays 0 and reaches the engine as 0.
        /// </summary>
        public decimal PR_APPresident_DOA_DaYuDengYu { get; set; }

        public decimal PR_APPresidentr_DOA_XiaoYu { get; set; }

        public decimal PR_APFinanceDirector_DOA_DaYuDengYu { get; set; }

        public decimal PR_APFinanceDirector_DOA_XiaoYu { get; set; }

        public decimal PR_CountryMD_DOA_DaYuDengYu { get; set; }

        public decimal PR_CountryMD_DOA_XiaoYu { get; set; }

        public decimal PR_CountryFinanceDirector_DOA_DaYuDengYu { get; set; }

        public decimal PR_CountryFinanceDirector_DOA_XiaoYu { get; set; }

        /// <summary>
        /// By the class summary's rule, a DaYuDengYu of 10000 and a XiaoYu of 50000 mean the plant
        /// manager decides amounts from 10000 up to, but not including, 50000.
        /// </summary>
        public decimal PR_PlantManager_DOA_DaYuDengYu { get; set; }

        public decimal PR_PlantManager_DOA_XiaoYu { get; set; }

        public string PRId { get; set; }

        public string Applicant { get; set; }

        public DateTime RequestDate { get; set; }

        public string ApplicationDepartment { get; set; }

        public string Location { get; set; }

        public int PurType { get; set; }

        public string UseDepartment { get; set; }

        public string ProjectName { get; set; }

        public string ARNumber { get; set; }

        public string FinAccountNumber { get; set; }

        public string Remark { get; set; }
    }
}
