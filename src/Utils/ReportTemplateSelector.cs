/*
 * Chooses a WPF data template for a ReportVariable by looking up its InputType as a resource key
 * from the container.
 */
using CM.Models;
using System.Windows;
using System.Windows.Controls;

namespace CM.Utils
{
    public class ReportTemplateSelector:DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            ReportVariable reportVariable = item as ReportVariable;
            DataTemplate dt = null;
            if (reportVariable != null && element != null)
            {
                // FindResource throws when the key is missing. A non-ReportVariable item or a
                // non-FrameworkElement container skips the lookup and yields null.
                dt = element.FindResource(reportVariable.InputType)as DataTemplate;
            }
            return dt;
        } 
    }
}
