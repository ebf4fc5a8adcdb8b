using System;
using System.IO;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 系统静态变量
    /// </summary>
    public class StaticVariable
    {
        /// <summary>
        /// 服务端：the server, kept in the Data folder beside the program
        /// </summary>
        public static ZENLEREXWebService sZENLEREXWebService = new ZENLEREXWebService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
        /// <summary>
        /// 消息窗口标题
        /// </summary>
        public static string MessageBoxTitle = "系统提示";
        /// <summary>
        /// 登录操作员的功能代码. This program has no sign-in, so nothing fills them.
        /// </summary>
        public static string[] OperatorFunctionCodes = new string[0];
    }
}
