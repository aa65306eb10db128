/*
 * Collection view subclass that adds nothing to the MAUI base control.
 */
namespace LorvaVel.Corporate.CustomControl
{
    public class CustomCollectionView: Microsoft.Maui.Controls.CollectionView
    {
        public CustomCollectionView()
        {
            
        }

    }
}
