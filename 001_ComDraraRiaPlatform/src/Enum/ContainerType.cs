/*
 * UI container kinds numbered 1 to 9, from Menuitem to AccountColor; no member is 0.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ContainerType
    {
        Menuitem = 1,
        Favourite = 2,
        Popup = 3,
        Widget = 4,
        ContextMenu = 5,
        PageAction = 6,
        TransferType = 7,
        Banner = 8,
        AccountColor=9
    }
}
