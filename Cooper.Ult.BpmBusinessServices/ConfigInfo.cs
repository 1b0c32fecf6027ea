using System;
using System.IO;
using GALDALIA.BaseContext.Common;
using GALDALIA.BaseContext.Concrete;

namespace Cooper.Ult.BpmBusinessServices
{
    /// <summary>
    /// The business library's own configuration, read from the DA.xml and Config\System\Config.xml beside
    /// the executable.
    /// </summary>
    public class ConfigInfo
    {
        private static readonly string Path_DA = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DA.xml");
        private static readonly string Path_SysConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "System", "Config.xml");

        public class DB
        {
            public static DbType DbType = DbType.SQL;

            /// <summary>
            /// The DA.xml entry BusinessDb as a connection string; empty when it cannot be read.
            /// </summary>
            public static string ConnStr
            {
                get
                {
                    ResultMessage rm = new ResultMessage();
                    DA da = UtilityBase.GetDA(rm, Path_DA, "BusinessDb");
                    return rm.Status != 0 ? string.Empty : string.Format("server={0};Initial Catalog={1};User ID={2};Password={3};{4}", da.Server, da.DataBase, da.Uid, da.Pwd, da.Others);
                }
            }
        }

        public class Key
        {
            /// <summary>
            /// The domain of the users who hold the workflow engine's tasks.
            /// </summary>
            public static string Domain
            {
                get { return UtilityBase.GetConfigValue(new ResultMessage(), Path_SysConfig, "Key", "Domain"); }
            }
        }
    }
}
