/*
 * Holds one job's source PST path and destination folder, plus a ThreadIndex field the constructor
 * leaves at zero.
 */
namespace PST_Upgrade
{
   class ThreadData
    {
        public string sourceFilePath;
        public string destFolderPath;
        public int ThreadIndex;
        public ThreadData(string p_strFilePath, string p_strDestpath)
        {
            sourceFilePath = p_strFilePath;
            destFolderPath = p_strDestpath;

        }
    }
}
