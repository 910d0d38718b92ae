using System.Collections.ObjectModel;
using Zalvodor.Framework;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// A tree node whose children can be loaded on first expansion. A node created with
    /// lazyLoadChildren holds one placeholder child, so the tree shows it as expandable; expanding
    /// it removes the placeholder and calls LoadChildren.
    /// </summary>
    public class BaseTreeViewItemViewModel : ViewModelBase
    {
        private static readonly BaseTreeViewItemViewModel PlaceholderChild = new BaseTreeViewItemViewModel();

        private readonly ObservableCollection<BaseTreeViewItemViewModel> _children = new ObservableCollection<BaseTreeViewItemViewModel>();
        private bool _isExpanded;

        protected BaseTreeViewItemViewModel(BaseTreeViewItemViewModel parent, bool lazyLoadChildren)
        {
            Parent = parent;
            if (lazyLoadChildren)
            {
                _children.Add(PlaceholderChild);
            }
        }

        private BaseTreeViewItemViewModel()
        {
        }

        public BaseTreeViewItemViewModel Parent { get; private set; }

        public ObservableCollection<BaseTreeViewItemViewModel> Children
        {
            get { return _children; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);

                if (_isExpanded && _children.Contains(PlaceholderChild))
                {
                    _children.Remove(PlaceholderChild);
                    LoadChildren();
                }
            }
        }

        /// <summary>
        /// Fills Children; called once, on the first expansion of a lazily loaded node.
        /// </summary>
        protected virtual void LoadChildren()
        {
        }
    }
}
