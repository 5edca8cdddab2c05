// Stand-in for the API of the USB dongle (a device) that guards the login. No dongle is attached
// here, so opening the token always fails.
using System;

public static class dog_API
{
    /// <summary>Opens the token whose key name is pid; returns 0 on success. There is never a token here.</summary>
    public static uint et_OpenToken(ref IntPtr hHandle, byte[] pid, int index)
    {
        hHandle = IntPtr.Zero;
        return 0xF0000001;
    }
}
