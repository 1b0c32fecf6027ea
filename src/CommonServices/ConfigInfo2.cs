/*
 * Reads settings from two XML files under the application base directory: DA.xml for database
 * connection parts and Config/System/Config.xml for system and key values. DB rebuilds its
 * connection string on every access, while Sys and Key read their values as each instance is
 * constructed, so a new instance reflects the files at that moment.
 */
using System;
using GALDALIA.BaseContext.Concrete;
using GALDALIA.BaseContext.Common;

namespace GALDALIA.BatchApprovalService.CommonServices
{
    public class ConfigInfo2
    {
        /// <summary>
        /// Shared result holder for every Sys and Key field read; nothing here inspects it
        /// afterwards.
        /// </summary>
        private static ResultMessage r = new ResultMessage();


        /// <summary>
        /// Both paths are joined with a separator, so they hold whether or not BaseDirectory ends with
        /// one (under mono-service it does not).
        /// </summary>
        private static readonly string Path_DA = AppDomain.CurrentDomain.BaseDirectory + @"\DA.xml";     //NOTE：数据库配置
        private static readonly string Path_SysConfig = AppDomain.CurrentDomain.BaseDirectory + @"\Config\System\Config.xml";

        public ConfigInfo2()
        { }

        public class Sys
        {
            public readonly string Version = UtilityBase.GetConfigValue(r, Path_SysConfig, "System", "Version");

            public Sys() { }
        }

        public class Path
        {
            public Path() { }

            public static readonly string DA = Path_DA;
            public static readonly string SysConfig = Path_SysConfig;
        }

        public class DB
        {
            public static DbType DbType = DbType.SQL;

            public static string ConnStr
            {
                get
                {
                    return BuildSqlConnectionString("BusinessDb");
                }
            }

            /// <summary>
            /// The argument names the DA.xml entry handed to GetDA, and any error message returns
            /// string.Empty. Otherwise the parts are joined in order, so Server S, DataBase D, Uid
            /// U, Pwd P and empty Others give server=S;Initial Catalog=D;User ID=U;Password=P; with
            /// Others appended as given.
            /// </summary>
            private static string BuildSqlConnectionString(string tableName)
            {
                ResultMessage rm = new ResultMessage();
                DA da = UtilityBase.GetDA(rm, Path_DA, tableName);
                if (rm.ErrorMessage.Trim().Length > 0)
                {
                    return string.Empty;
                }

                string sConnectionString = "server=" + da.Server + ";";
                sConnectionString += "Initial Catalog=" + da.DataBase + ";";
                sConnectionString += "User ID=" + da.Uid + ";";
                sConnectionString += "Password=" + da.Pwd + ";";
                sConnectionString += da.Others;
                return sConnectionString;
            }
        }

        public class Key
        {
            public readonly string MachineName = UtilityBase.GetConfigValue(r, Path_SysConfig, "Key", "MachineName");
            
            public readonly string MailToAdmin = UtilityBase.GetConfigValue(r, Path_SysConfig, "Key", "MailToAdmin");

            private Key() { }

            /// <summary>
            /// Each call builds a new Key, so both values are read from Config.xml again.
            /// </summary>
            public static Key GetInstance()
            {
                return new Key();
            }
        }
    }
}
