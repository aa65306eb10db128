/*
 * Map subclass adding a separately settable pin list, null until assigned.
 */
using Microsoft.Maui.Controls.Maps;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Droid.Renderer
{
    public class CustomMap : Microsoft.Maui.Controls.Maps.Map
    {
        public List<Pin> CustomPins { get; set; }
    }
}
