/*
 * The access level sits in the low two bits (values 0 to 3), and Remember, Disabled and
 * DisableRemember are single higher bits.
 */
using System;
using Microsoft.Win32;

namespace Obrotro.Settings.InSessionSettingsProvider
{
    [Flags]
    enum AccessSettingType
    {
        Prompt = 0,
        Read = 1,
        ReadWrite = 2,
        None = 3,
        Remember = 4,
        Disabled = 8,
        DisableRemember = 0x10
    }
}
