/*
 * Delegate for a withdraw result, passing a success flag and the returned WithdrawStatus.
 */
namespace Jalnono.Tools
{
    public delegate void WithdrawCallback(bool success, WithdrawStatus status);
}
