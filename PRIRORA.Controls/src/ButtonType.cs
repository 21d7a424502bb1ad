/*
 * Names the two button choices, OkCancel and Close.
 */
namespace PRIRORA.Controls
{
    public enum ButtonType { OkCancel, Close }
}
