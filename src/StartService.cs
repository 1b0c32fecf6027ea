using System;
using System.ServiceProcess;
using GALDALIA.BatchApprovalService.CommonServices;
using System.Threading;
using GALDALIA.BaseContext.Common;

namespace GALDALIA.BatchApprovalService
{
    /// <summary>
    /// 启动服务
    /// </summary>
    public class StartService : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// The worker's state, handed to its thread in OnStart.
        /// </summary>
        private readonly ThreadWithState tws = new ThreadWithState();

        /// <summary>
        /// Set by pause and stop, cleared by continue; the worker reads it before each poll.
        /// </summary>
        private bool isStop { get { return tws.isStop; } set { tws.isStop = value; } }

        #region    必需的设计器变量
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        public StartService()
        {
            this.InitializeComponent();

            // Pause and continue log and toggle the flag that halts and resumes processing.
            this.CanPauseAndContinue = true;
            this.CanStop = true;
            this.isStop = false;
        }
        /// <summary>
        /// Marks the service paused; the worker processes nothing until continue.
        /// </summary>
        protected override void OnPause()
        {
            LoggerContext2.CreateInstance().Write("Operation", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), null, "\r\n\r\n.....暂停服务.....\r\n\r\n"));
            isStop = true;
        }

        protected override void OnContinue()
        {
            LoggerContext2.CreateInstance().Write("Operation", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), null, "\r\n\r\n.....继续服务.....\r\n\r\n"));
            isStop = false;
        }

        /// <summary>
        /// Sets the flag and logs; the worker is a background thread, so it ends with the process.
        /// </summary>
        protected override void OnStop()
        {
            LoggerContext2.CreateInstance().Write("Operation", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), null, "\r\n\r\n.....停止服务.....\r\n\r\n"));
            isStop = true;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Work runs on a separate thread so OnStart returns quickly to the service control
            // manager.
            try
            {
                // isStop is false on a fresh start, so a worker thread is always created here.
                if (!isStop)
                {
                    //创建线程对象 指定方法
                    Thread t = new Thread(new ThreadStart(tws.ThreadProcessing));
                    t.IsBackground = true;
                    //启动线程
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                // Only failures while starting the thread reach here; errors inside the worker are
                // handled in ThreadWithState.
                string s = string.Format("服务异常停止，停止时间({0})", DateTime.Now);

                LoggerContext2.CreateInstance().Write("Error", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), ex, s));
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "GALDALIA.BatchApprovalService";
        }
    }
}
