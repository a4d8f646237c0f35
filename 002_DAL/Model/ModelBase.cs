using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// Base of every entity and view: the table and key it maps to, and change notification.
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        private readonly string _TableName;
        private readonly string _PkName;

        public ModelBase() { }

        public ModelBase(string strTableName, string strPkName)
        {
            _TableName = strTableName;
            _PkName = strPkName;
        }

        public string TableName
        {
            get { return _TableName; }
        }

        public string PkName
        {
            get { return _PkName; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A copy of this object's values, without the listeners of the original.
        /// </summary>
        internal ModelBase CopyValues()
        {
            ModelBase copy = (ModelBase)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        public void OnPropertyChanged(string strPropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
            }
        }
    }

    public static class ModelBaseExtensions
    {
        /// <summary>
        /// 复制：a copy of the entity of the same type, e.g. for an edit dialog that may be cancelled.
        /// </summary>
        public static T Clone<T>(this T t) where T : ModelBase
        {
            return (T)t.CopyValues();
        }
    }
}
