// Stand-in for the outside package Syncfusion.Maui.Themes, which no registry serves: a control's
// own theme dictionary applied to the control.
namespace Syncfusion.Maui.Themes
{
    public interface IThemeElement
    {
        void OnControlThemeChanged(string oldTheme, string newTheme);

        void OnCommonThemeChanged(string oldTheme, string newTheme);
    }

    public interface IParentThemeElement : IThemeElement
    {
        ResourceDictionary GetThemeDictionary();
    }

    public static class ThemeElement
    {
        /// <summary>Merges the element's theme dictionary into its resources, so that its default
        /// style applies to it and its DynamicResource keys resolve from the app's resources.</summary>
        public static void InitializeThemeResources(VisualElement element, string controlKey)
        {
            if (element is IParentThemeElement parent)
            {
                element.Resources.MergedDictionaries.Add(parent.GetThemeDictionary());
            }
        }
    }
}
