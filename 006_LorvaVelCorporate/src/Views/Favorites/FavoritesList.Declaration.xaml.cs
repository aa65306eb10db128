using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class FavoritesList : ContentPage, IQueryAttributable
{
}
