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

        public void OnPropertyChanged(string strPropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
            }
        }
    }
}
