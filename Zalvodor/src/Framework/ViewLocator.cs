using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zalvodor.Framework
{
    /// <summary>
    /// Finds the view of a view model by name (Zalvodor.ViewModels.XxxViewModel gives
    /// Zalvodor.Views.XxxView) and applies the naming convention the XAML relies on.
    /// </summary>
    public static class ViewLocator
    {
        /// <summary>
        /// A new view bound to the view model, or a TextBlock saying which view is missing.
        /// </summary>
        public static UIElement LocateAndBind(object viewModel)
        {
            string viewName = viewModel.GetType().FullName.Replace(".ViewModels.", ".Views.");
            if (viewName.EndsWith("Model"))
                viewName = viewName.Substring(0, viewName.Length - "Model".Length);

            Type viewType = typeof(ViewLocator).Assembly.GetType(viewName);
            if (viewType == null)
                return new TextBlock { Text = "Cannot find the view " + viewName + "." };

            var view = (UIElement)Activator.CreateInstance(viewType);
            Bind(view, viewModel);
            return view;
        }

        /// <summary>
        /// Sets the DataContext, then binds each element the view names after a member of the
        /// view model: a public parameterless method runs on Click (enabled by a bool CanXxx
        /// property when there is one); a ContentControl named after a property shows that
        /// property's value, a view model with its own view.
        /// </summary>
        public static void Bind(UIElement view, object viewModel)
        {
            var element = view as FrameworkElement;
            if (element == null)
                return;

            element.DataContext = viewModel;

            // The XAML loader keeps the view's names in a dictionary-like name scope.
            var names = NameScope.GetNameScope(element) as IEnumerable<KeyValuePair<string, object>>;
            if (names == null)
                return;

            Type type = viewModel.GetType();
            foreach (var name in names.ToList())
            {
                MethodInfo method = type.GetMethod(name.Key, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                PropertyInfo property = type.GetProperty(name.Key, BindingFlags.Public | BindingFlags.Instance);

                if (method != null)
                    BindAction((DependencyObject)name.Value, method, viewModel);
                else if (property != null && name.Value is ContentControl)
                    BindingOperations.SetBinding((ContentControl)name.Value, ContentControl.ContentProperty,
                        new Binding(property.Name) { Source = viewModel, Converter = new ViewConverter() });
            }
        }

        private static void BindAction(DependencyObject element, MethodInfo method, object viewModel)
        {
            // ButtonBase, MenuItem and Hyperlink each have a routed Click event.
            EventInfo click = element.GetType().GetEvent("Click");
            if (click == null || click.EventHandlerType != typeof(RoutedEventHandler))
                return;

            click.AddEventHandler(element, new RoutedEventHandler((s, e) => method.Invoke(viewModel, null)));

            PropertyInfo guard = viewModel.GetType().GetProperty("Can" + method.Name);
            if (guard == null || guard.PropertyType != typeof(bool))
                return;

            DependencyProperty isEnabled = element is ContentElement ? ContentElement.IsEnabledProperty : UIElement.IsEnabledProperty;
            BindingOperations.SetBinding(element, isEnabled, new Binding(guard.Name) { Source = viewModel });
        }

        /// <summary>
        /// Turns a view model into its bound view; other values pass through unchanged. Each
        /// content control keeps the views it has shown, so a refresh of all properties does not
        /// rebuild the view it shows.
        /// </summary>
        private class ViewConverter : IValueConverter
        {
            private readonly ConditionalWeakTable<object, UIElement> _views = new ConditionalWeakTable<object, UIElement>();

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null || !value.GetType().FullName.Contains(".ViewModels."))
                    return value;
                return _views.GetValue(value, LocateAndBind);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
