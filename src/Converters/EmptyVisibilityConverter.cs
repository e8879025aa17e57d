/*
 * Maps an int to a visibility: 0 shows the element, and any other value collapses it.
 */
using System.Windows;

namespace Gatekeeper.Converters;

public class EmptyVisibilityConverter : ValueVisibilityConverter<int>
{
    public static EmptyVisibilityConverter Instance = new EmptyVisibilityConverter();

    public EmptyVisibilityConverter() : base(0, 1)
    {
        CollapseIfNotVisible = true;
    }
}
