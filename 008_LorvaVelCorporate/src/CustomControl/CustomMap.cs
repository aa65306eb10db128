namespace LorvaVel.Corporate.CustomControl;
using System.Collections.Generic;
using Microsoft.Maui.Controls.Maps;

/// <summary>
/// CustomMap
/// </summary>
public class CustomMap
{
	/// <summary>
	/// Gets or sets CustomPins list
	/// </summary>
	public List<Pin> CustomPins { get; set; }
}
