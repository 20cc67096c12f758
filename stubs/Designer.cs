// Stand-in for the maker's Designer library, which is not to be had here: the data validator that
// reads the validation XML files, and the operations a parameter panel offers its host.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Designer
{
    /// <summary>
    /// The operations that a parameter panel implements for its host.
    /// </summary>
    public interface IUiOperation<T>
    {
        T GetDataFromUI();
        void SetDataToUI(T param);
        void ControlUIState();
        void InitialEvent();
        void LoadParam(string filePath);
        void SaveParam(string filePath);
        bool Valideted();
    }

    /// <summary>
    /// The range of one parameter, as one Element of a validation file.
    /// </summary>
    public class DataValidateElement
    {
        public string Name { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Step { get; set; }
        public bool IncludeMin { get; set; }
        public bool IncludeMax { get; set; }
    }

    public class ParamValid
    {
        public decimal Maximum { get; set; }
        public decimal Minimum { get; set; }
        public decimal Increment { get; set; }
        public int DecimalPlaces { get; set; }
    }

    /// <summary>
    /// Reads validation files of the form
    /// &lt;DataValidate&gt;&lt;Target Index="0"&gt;&lt;Element Name="" Min="" Max="" Step="" IncludeMin="" IncludeMax=""/&gt;&lt;/Target&gt;&lt;/DataValidate&gt;.
    /// </summary>
    public class DataValidator
    {
        private readonly List<KeyValuePair<int, DataValidateElement>> elements = new List<KeyValuePair<int, DataValidateElement>>();

        public void InitialArray(List<string> files)
        {
            foreach (string file in files)
            {
                foreach (XElement target in XDocument.Load(file).Root.Elements("Target"))
                {
                    int index = (int)target.Attribute("Index");
                    foreach (XElement e in target.Elements("Element"))
                    {
                        elements.Add(new KeyValuePair<int, DataValidateElement>(index, new DataValidateElement
                        {
                            Name = (string)e.Attribute("Name"),
                            Min = (double)e.Attribute("Min"),
                            Max = (double)e.Attribute("Max"),
                            Step = (double)e.Attribute("Step"),
                            IncludeMin = (bool)e.Attribute("IncludeMin"),
                            IncludeMax = (bool)e.Attribute("IncludeMax"),
                        }));
                    }
                }
            }
        }

        public List<DataValidateElement> SearchElement(string name, int target)
        {
            return elements.Where(e => e.Key == target && e.Value.Name == name).Select(e => e.Value).ToList();
        }

        /// <summary>
        /// The decimal places of a step: 0.5 gives 1, 0.25 gives 2, 1 gives 0.
        /// </summary>
        public int GetDecimalPlaces(double step)
        {
            string text = ((decimal)step).ToString(CultureInfo.InvariantCulture);
            int point = text.IndexOf('.');
            return point < 0 ? 0 : text.Length - point - 1;
        }
    }
}
