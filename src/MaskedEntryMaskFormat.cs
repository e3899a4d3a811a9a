#nullable disable

namespace Syncfusion.Maui.Inputs
{    
    /// <summary>
    /// Specifies conditions to include the prompt and literals of the Text property.
    /// </summary>
    public enum MaskedEntryMaskFormat
    {
        /// <summary>
        /// Indicates that the Text property does not include any literals and prompt.
        /// </summary>
        ExcludePromptAndLiterals,

        /// <summary>
        /// Indicates that the Text property includes all literals.
        /// </summary>
        IncludeLiterals,

        /// <summary>
        /// Indicates that the Text property includes prompt.
        /// </summary>
        IncludePrompt,

        /// <summary>
        /// Indicates that the Text property includes all literals and prompt.
        /// </summary>
        IncludePromptAndLiterals,
    }
}
