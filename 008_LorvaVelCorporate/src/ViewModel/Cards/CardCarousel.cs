/*
 * Stores the data for one card in a carousel: card number, holder text, validity and expiry text,
 * a picture and a logo, a subtext and three flags. Its setters only store the value and raise no
 * change notification, so any change made after a view has read a value is not announced. The
 * strings start empty rather than null, and both image sources are assigned from an empty string.
 * CardCarouselList is a get-only list of further instances, which callers fill in place.
 */
using LorvaVel.Shared.Resources;


using MauiFont = Microsoft.Maui.Font;
using System.Dynamic;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;
using System.Windows;
using LorvaVel.Corporate.Models;
using System.Resources;
using System.Collections.Generic;
using Microsoft.Maui;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Cards
{
    public class CardCarousel
    {
        /// <summary>
        /// The empty string becomes an ImageSource through ImageSource's implicit conversion from
        /// string.
        /// </summary>
        private ImageSource _imgsource = string.Empty;

        private ImageSource _imgLogo = string.Empty;
        private string _cardNumber = string.Empty;
        private string _cardHolder = string.Empty;
        private string _cardHolderName = string.Empty;
        private string _valid = string.Empty;
        private string _expDate = string.Empty;
        /// <summary>
        /// The bool flags default to false until a caller sets them.
        /// </summary>
        private bool _showcvvframe;
        private string _subtext = string.Empty;
        private bool _showDebit;
        private bool _showCreateButton;
        /// <summary>
        /// Each instance creates its own list here, so no two cards share one.
        /// </summary>
        private System.Collections.Generic.List<CardCarousel> _CardCarouselList = new
        System.Collections.Generic.List<CardCarousel>();
        public ImageSource ImgSource
        {
            get
            {
                return _imgsource;
            }
            set
            {
                _imgsource = value;
            }
        }

        public ImageSource ImgLogo
        {
            get
            {
                return _imgLogo;
            }
            set
            {
                _imgLogo = value;
            }
        }

        public string CardNumber
        {
            get
            {
                return _cardNumber;
            }
            set
            {
                _cardNumber = value;
            }
        }
     
        public string CardHolder
        {
            get
            {
                return _cardHolder;
            }
            set
            {
                _cardHolder = value;
            }
        }

        public string CardHolderName
        {
            get
            {
                return _cardHolderName;
            }
            set
            {
                _cardHolderName = value;
            }
        }


        public string Valid
        {
            get
            {
                return _valid;
            }
            set
            {
                _valid = value;
            }
        }

        public string ExpDate
        {
            get
            {
                return _expDate;
            }
            set
            {
                _expDate = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this name starts in lower case; bindings must use it exactly as
        /// written.
        /// </summary>
        public bool showcvvFrame
        {
            get
            {
                return _showcvvframe;
            }
            set
            {
                _showcvvframe = value;
            }
        }

        public bool ShowDebit
        {
            get
            {
                return _showDebit;
            }
            set
            {
                _showDebit = value;
            }
        }

        public bool ShowCreateButton
        {
            get
            {
                return _showCreateButton;
            }
            set
            {
                _showCreateButton = value;
            }
        }

        public string Subtext
        {
            get
            {
                return _subtext;
            }
            set
            {
                _subtext = value;
            }
        }

        /// <summary>
        /// There is no setter, so the list object is never replaced; callers add to it or clear the
        /// returned list itself.
        /// </summary>
        public 
            System.Collections.Generic.List<CardCarousel> CardCarouselList
        {
            get
            {
                return _CardCarouselList;
            }
        }
    }
}
