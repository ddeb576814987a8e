#pragma warning disable
/// <summary>
/// This class provides access to strongly-typed assembly attribute values as constants.
/// These resolve to the exact same assembly attribute values.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.5.119.9565")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>Gets the value of the AssemblyFileVersion attribute.</summary>
    internal const string AssemblyFileVersion = "1.0.37.43383";
    /// <summary>Gets the value of the AssemblyInformationalVersion attribute.</summary>
    internal const string AssemblyInformationalVersion = "1.0.37+a977b0a93c";
    /// <summary>Gets the value of the AssemblyVersion attribute.</summary>
    internal const string AssemblyVersion = "1.0.0.0";
    /// <summary>The git object ID (unabbreviated) of the commit from which this assembly was built.</summary>
    internal const string GitCommitId = "a977b0a93c3b2ff8388c6ab807562ec0a903fa8c";
    /// <summary>Gets the value of the AssemblyTitle attribute.</summary>
    internal const string AssemblyTitle = "Telvalor.Desktop.Localization";
    /// <summary>Gets the value of the AssemblyConfiguration attribute.</summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>The date and time (UTC) that the HEAD commit was authored.</summary>
    internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(638554430560000000, global::System.DateTimeKind.Utc);
    /// <summary>Gets the value of the AssemblyName attribute.</summary>
    internal const string AssemblyName = "Telvalor.Desktop.Localization";
    /// <summary>The root namespace of this project, per its project directory.</summary>
    internal const string RootNamespace = "Telvalor.Desktop.Localization";
    /// <summary>True if this version has a semantic version tag that includes a prerelease tag, otherwise false.</summary>
    internal const bool IsPrerelease = false;
    /// <summary>True if this version has a semantic version tag, otherwise false.</summary>
    internal const bool IsPublicRelease = true;
}
namespace VocaDb.ResXFileCodeGenerator {
    using System;
    
    
    internal static class Helpers {
        public static string GetString(string fallback, string en) {
            // Only the listed LCIDs return the English text. Every other UI culture, including the
            // invariant culture, gets the fallback.
            switch(System.Globalization.CultureInfo.CurrentUICulture.LCID) {
                case 9:
                case 3081:
                case 10249:
                case 4105:
                case 2057:
                case 15369:
                case 6153:
                case 16393:
                case 8201:
                case 17417:
                case 5129:
                case 13321:
                case 18441:
                case 11273:
                case 1033:
                case 7177:
                case 12297:
                    return en;
                default:
                    return fallback;
            }
        }
    }
}
namespace Telvalor.Desktop.Localization {
    internal class EnglishPluralHelper : IPluralHelper {
        private readonly string _form1;
        
        private readonly string _form2;
        
        public EnglishPluralHelper(string form1, string form2) {
            this._form1 = form1;
            this._form2 = form2;
        }
        
        public string GetPluralForm(int n) {
            // Only exactly 1 is singular, so 0 and negative counts take form2.
            if ((n == 1)) {
                return this._form1;
            }
            return this._form2;
        }
    }
}
namespace Telvalor.Desktop.Localization {
    public static class PluralHelperFactory {
        public static IPluralHelper Create(string form1, string form2, string form5) {
            // Only English gets the two-form rule; every other language, not just Russian, gets
            // the three-form rule. The culture is read once, so the returned helper keeps its rule
            // even if CurrentUICulture changes later.
            if ((System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")) {
                return new EnglishPluralHelper(form1, form2);
            }
            return new RussianPluralHelper(form1, form2, form5);
        }
    }
}
namespace Telvalor.Desktop.Localization {
    /// <summary>
    /// This covers languages with three plural forms: one, few and many.
    /// </summary>
    internal class RussianPluralHelper : IPluralHelper {
        private readonly string _form1;
        
        private readonly string _form2;
        
        private readonly string _form5;
        
        public RussianPluralHelper(string form1, string form2, string form5) {
            this._form1 = form1;
            this._form2 = form2;
            this._form5 = form5;
        }
        
        public string GetPluralForm(int n) {
            // The teens check runs first so that 12–14 fall to the many form, while 22–24 and 102
            // take form2. Because C# remainders keep the sign, negative counts always fall through
            // to form5.
            if (((((n % 10) >= 2) 
                        && ((n % 10) <= 4)) 
                        && (!(((n % 100) >= 10) 
                        && ((n % 100) < 20))))) {
                return this._form2;
            }
            else {
                // 1, 21 and 101 take form1, but 11 and 111 do not.
                if ((((n % 10) == 1) 
                            && ((n % 100) != 11))) {
                    return this._form1;
                }
            }
            // Everything else lands here: 0, 5–20, 25 and 111.
            return this._form5;
        }
    }
}
