/*
 * Camera choices; Rear is 0, so it is the default value.
 */
namespace LorvaVel.Shared.Enum
{
    public enum CameraOptions
    {
        Rear,
        Front
    
    }
}
