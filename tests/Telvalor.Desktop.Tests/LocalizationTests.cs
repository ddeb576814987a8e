/*
 * Checks that translated strings and plural forms follow CultureInfo.CurrentUICulture. A resource
 * string changes language when the culture changes, and the plural helper picks one of three
 * supplied word forms using the current language's counting rule.
 */
using System.Globalization;
using Telvalor.Desktop.Localization;

namespace Telvalor.Desktop.Tests;

public class LocalizationTests
{
    [Fact]
    public void Translation_follows_the_UI_culture()
    {
        // The same property gives different text before and after the culture switch, so the
        // lookup must happen on each read.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Assert.Equal("Источник", Translation.AlarmSource_ColumnHeader);

        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Assert.Equal("Source", Translation.AlarmSource_ColumnHeader);
    }

    /// <summary>
    /// The rows expect Russian to use the first form for 1 and 21, the second for 2, 3 and 22, and
    /// the third for 5, 11, 12, 14 and 25; English uses the first form only for 1.
    /// </summary>
    [Theory]
    [InlineData("ru-RU", 1, "объект")]
    [InlineData("ru-RU", 21, "объект")]
    [InlineData("ru-RU", 2, "объекта")]
    [InlineData("ru-RU", 3, "объекта")]
    [InlineData("ru-RU", 22, "объекта")]
    [InlineData("ru-RU", 5, "объектов")]
    [InlineData("ru-RU", 11, "объектов")]
    [InlineData("ru-RU", 12, "объектов")]
    [InlineData("ru-RU", 14, "объектов")]
    [InlineData("ru-RU", 25, "объектов")]
    [InlineData("en-US", 1, "объект")]
    [InlineData("en-US", 2, "объекта")]
    [InlineData("en-US", 5, "объекта")]
    public void Plural_form_follows_the_language_rule(string culture, int n, string expected)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);

        Assert.Equal(expected, PluralHelperFactory.Create("объект", "объекта", "объектов").GetPluralForm(n));
    }
}
