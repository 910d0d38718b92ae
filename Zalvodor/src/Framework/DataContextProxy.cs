/*
 * An element that republishes its DataContext, or one named property of it, through the ViewModel
 * dependency property. The binding is created only on Loaded, so ViewModel keeps its null default
 * until then.
 */
using System.Windows;
using System.Windows.Data;

namespace Zalvodor.Framework
{
    public class DataContextProxy : FrameworkElement
    {
        public DataContextProxy()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var bindObj = new Binding();

            if (!string.IsNullOrEmpty(BindingPropertyName))
                bindObj.Path = new PropertyPath(BindingPropertyName);

            // Source is the DataContext object as it is at load time, so a later DataContext
            // change is not followed by the binding.
            bindObj.Source = DataContext;
            bindObj.Mode = BindingMode;

            SetBinding(ViewModelProperty, bindObj);
        }

        // Using a DependencyProperty as the backing store for ViewModel
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(object),
                                        typeof(DataContextProxy), null);

        public object ViewModel
        {
            get { return GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public string BindingPropertyName { get; set; }
        public BindingMode BindingMode { get; set; }
    }
}
