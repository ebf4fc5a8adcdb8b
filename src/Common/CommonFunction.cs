using System;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// 功能权限: true when the key is among the signed-in operator's function codes
        /// </summary>
        public static bool Security(string MethodName)
        {
            return Array.IndexOf(StaticVariable.OperatorFunctionCodes, MethodName) >= 0;
        }
    }
}
