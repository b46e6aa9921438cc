namespace DataTable
{
    /// <summary>A static data table by id: not written yet.</summary>
    public class CStaticDownload<T> where T : class
    {
        public T GetStaticInfo(uint id) { throw new System.NotImplementedException(); }
    }

    public class CItemLoader
    {
        public string GetIcon() { throw new System.NotImplementedException(); }
    }

    public class CEquipLoader
    {
        public string GetShowName() { throw new System.NotImplementedException(); }
        public string GetIcon() { throw new System.NotImplementedException(); }
    }
}
