using System;
using System.Collections.Generic;
using System.IO;

namespace DataTable
{
    /// <summary>A row of a static table: its id, then its fields.</summary>
    public class CTableRow
    {
        public string[] Fields;
    }

    /// <summary>A static data table read from Resources/Data/ROWTYPE.txt: "id&lt;TAB&gt;field&lt;TAB&gt;..." a line.</summary>
    public class CStaticDownload<T> where T : CTableRow, new()
    {
        private Dictionary<uint, T> m_rows;

        /// <summary>The row of that id; null for an id the table lacks.</summary>
        public T GetStaticInfo(uint id)
        {
            if (m_rows == null)
            {
                m_rows = new Dictionary<uint, T>();
                foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Data", typeof(T).Name + ".txt")))
                {
                    string[] f = line.Split('\t');
                    m_rows[uint.Parse(f[0])] = new T { Fields = f };
                }
            }
            T row;
            m_rows.TryGetValue(id, out row);
            return row;
        }
    }

    /// <summary>An item: id, icon.</summary>
    public class CItemLoader : CTableRow
    {
        public string GetIcon() { return Fields[1]; }
    }

    /// <summary>An equipment: id, shown name, icon.</summary>
    public class CEquipLoader : CTableRow
    {
        public string GetShowName() { return Fields[1]; }
        public string GetIcon() { return Fields[2]; }
    }
}
