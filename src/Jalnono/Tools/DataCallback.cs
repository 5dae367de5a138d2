/*
 * Delegate types that report a success flag together with player data, a withdraw config or a
 * withdraw record.
 */
namespace Jalnono.Tools
{
    public delegate void GetPlayerDataCallback(bool success, PlayerData data);

    public delegate void GetWithdrawConfigCallback(bool success, WithdrawConfig config);
    public delegate void GetWithdrawRecordCallback(bool success, WithdrawRecord record);
}
