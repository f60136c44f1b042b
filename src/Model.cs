namespace JalvaLin
{
    /// <summary>
    /// The applications read from the input file, shared by the whole process.
    /// </summary>
    public static class Model
    {
        public static Applications ApplicationList { get; set; }

        public static void WriteOutputXmlFile()
        {
            XmlUtility.WriteXmlFile(AppUtility.OutputFilePath, ApplicationList);
        }
    }
}
