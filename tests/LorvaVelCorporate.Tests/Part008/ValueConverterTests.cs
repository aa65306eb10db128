/*
 * Calls each converter directly with the invariant culture and no parameter. It checks what a
 * bound null, a non-null value, a boolean or a list of validation messages turns into.
 */
using System.Collections.Generic;
using System.Globalization;
using LorvaVel.Corporate.ValueConverters;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>The converters part 008's pages bind through: what a bound value turns into.</summary>
    public class ValueConverterTests
    {
        /// <summary>
        /// The target type is passed as object, so each result is compared as a boxed value.
        /// </summary>
        private static object Convert(Microsoft.Maui.Controls.IValueConverter converter, object value) =>
            converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        [Fact]
        public void VisibilityFollowsWhetherAValueIsThereOrAFlagIsOff()
        {
            Assert.Equal(true, Convert(new NullToBooleanConverter(), null));
            Assert.Equal(false, Convert(new NullToBooleanConverter(), "x"));
            Assert.Equal(false, Convert(new NotNullToBooleanConverter(), null));
            Assert.Equal(true, Convert(new NotNullToBooleanConverter(), "x"));
            Assert.Equal(false, Convert(new NegateBooleanConverter(), true));
            // ConvertBack negates as well, so false turns back into true.
            Assert.Equal(true, new NegateBooleanConverter().ConvertBack(false, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void OnlyTheFirstValidationErrorIsShown()
        {
            var converter = new FirstValidationErrorConverter();
            Assert.Equal("Amount is required", Convert(converter, new List<string> { "Amount is required", "Amount is above the balance" }));
            // An empty list and null both give an empty string, so a bound label shows nothing
            // instead of failing.
            Assert.Equal(string.Empty, Convert(converter, new List<string>()));
            Assert.Equal(string.Empty, Convert(converter, null));
        }
    }
}
