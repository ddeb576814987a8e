/*
 * Declares a mapping from a count n to a plural form string.
 */
namespace Telvalor.Desktop.Localization
{
  public interface IPluralHelper
  {
    string GetPluralForm(int n);
  }
}
