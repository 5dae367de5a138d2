using UnityEngine;

namespace Jalnono.Tools
{
    /// <summary>
    /// Handed to WithdrawCallback as the outcome of IPlatformHandler.Withdraw. ec holds one of the
    /// codes listed below.
    /// </summary>
    public class WithdrawStatus
    {
        /// <summary>
        /// 0，申请成功
        /// 1，申请失败
        /// 2，参数值错误
        /// 3，用户Openid错误
        /// 4，token验证失败
        /// 5，配置数据获取失败
        /// 6，reward_id参数值错误
        /// 7，余额不足
        /// </summary>
        public int ec { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Held as double, while Withdraw takes the cash as float.
        /// </summary>
        public double totalcash { get; set; }
        public int orderid { get; set; }
    }
}
