/*
 * Finds the TranslateTransform that moves a UIElement, whether it is set directly as its
 * RenderTransform or sits inside a TransformGroup, and returns null when there is none.
 */
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Helper;

public static class ElementTransform
{
    public static TranslateTransform GetTransform(UIElement element)
    {
        if (element is null)
        {
            return null;
        }

        if (element.RenderTransform is TranslateTransform translateTransform)
        {
            return translateTransform;
        }

        // Only the group's direct children are searched and the first match wins, so a
        // TranslateTransform inside a nested TransformGroup is not found.
        if (element.RenderTransform is TransformGroup gt)
        {
            foreach (Transform child in gt.Children)
            {
                if (child is TranslateTransform tranform)
                {
                    return tranform;
                }
            }
        }

        return null;
    }
}
