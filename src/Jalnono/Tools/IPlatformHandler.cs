namespace Jalnono.Tools
{
    /// <summary>
    /// <para>
    /// This interface provides an implementation for specific platform.Users can call this interface to achieve
    ///     functions like share、getPID ect.
    /// </para>
    /// <para>
    /// 该接口为特定平台提供了实现。用户可以调用此接口来实现share、getPID等功能。
    /// </para>
    /// </summary>
    public interface IPlatformHandler
    {
        string PId { get; }

        string PlayerId { get; }

        string WeChatName { get; }

        void Init(AppConfigs appConfigs);

        void ExitGame();

        void GotoMarket();

        void ShowUserProtocolDetail();

        void ShowPrivacyPolicyDetail();

        /// <summary>
        /// Sends both values on every call, so pass the current totals, not only the changed one.
        /// </summary>
        void UpdatePlayerData(int maxLevel, float totalCash, bool addAdCount);

        /// <summary>
        /// Results come back through the callbacks, so these calls may complete after they return.
        /// </summary>
        void GetPlayerData(GetPlayerDataCallback getPlayerDataCallback);

        void GetWithdrawConfig(GetWithdrawConfigCallback getWithdrawConfigCallback);

        void GetWithdrawRecord(GetWithdrawRecordCallback getWithdrawRecordCallback);

        /// <summary>
        /// The outcome arrives in withdrawCallback, whose WithdrawStatus carries totalcash as a
        /// double.
        /// </summary>
        void Withdraw(int degree, float cash, WithdrawCallback withdrawCallback);
    }
}
