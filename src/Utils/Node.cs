/*
 * Tree node for bindable hierarchies built on Prism's NotificationObject. Id and ParentId link
 * nodes by number, while Parent and Children link them by reference. Nothing here keeps the two in
 * step: setting Parent does not add the node to that parent's Children, and Children stays null
 * until a collection is assigned.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;

namespace CM.Utils
{
    public class Node : NotificationObject
    {
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set { 
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private int? _parentId;

        public int? ParentId
        {
            get { return _parentId;}
            set {
                _parentId = value;
                RaisePropertyChanged("ParentId");
            }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { 
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// IsSelected and IsExpanded start false, so a new node begins collapsed and unselected
        /// until a binding or caller changes them.
        /// </summary>
        private bool _isSelected = false;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            { 
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private bool _isExpanded = false;

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { 
                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Holds a reference upward. Together with Children it forms a two-way link that callers
        /// must set on both sides.
        /// </summary>
        private Node _parent;
        public Node Parent
        {
            get { return _parent; }
            set { 
                _parent = value;
                RaisePropertyChanged("Parent");
            }
        }

        /// <summary>
        /// Replacing the collection raises Children. Adding or removing items instead raises
        /// ObservableCollection's own CollectionChanged, with no Children notification.
        /// </summary>
        private ObservableCollection<Node> _children;
        public ObservableCollection<Node> Children
        {
            get { return _children; }
            set { 
                _children = value;
                RaisePropertyChanged("Children");
            }
        }
        /// <summary>
        /// Tag1 to Tag5 are untyped slots. Readers must cast to whatever type was stored, and a
        /// wrong cast fails at run time.
        /// </summary>
        private object _tag1;

        public object Tag1
        {
            get { return _tag1; }
            set
            {
                _tag1 = value;
                RaisePropertyChanged("Tag1");
            }
        }
        private object _tag2;

        public object Tag2
        {
            get { return _tag2; }
            set
            {
                _tag2 = value;
                RaisePropertyChanged("Tag2");
            }
        }
        private object _tag3;

        public object Tag3
        {
            get { return _tag3; }
            set
            {
                _tag3 = value;
                RaisePropertyChanged("Tag3");
            }
        }
        private object _tag4;

        public object Tag4
        {
            get { return _tag4; }
            set
            {
                _tag4 = value;
                RaisePropertyChanged("Tag4");
            }
        }
        private object _tag5;

        public object Tag5
        {
            get { return _tag5; }
            set
            {
                _tag5 = value;
                RaisePropertyChanged("Tag5");
            }
        }
    }
}
