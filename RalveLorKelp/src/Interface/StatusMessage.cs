/*
 * Single shared instance that provides fixed Japanese progress messages. The importer, exporter
 * and filter bases show its processing text at progress 0 and its completed text at 1.
 */
namespace RalveLor.Kelp.Interface
{
    public class StatusMessage
    {
        /// <summary>
        /// Created once by the static initializer. The private constructor leaves Instance as the
        /// only way to reach it.
        /// </summary>
        private static readonly StatusMessage inst = new StatusMessage();

        private StatusMessage()
        {

        }

        public static StatusMessage Instance
        {
            get
            {
                return inst;
            }
        }

        public virtual string Processing
        {
            get
            {
                return "処理中...";
            }
        }
        public virtual string ImportProcessing
        {
            get
            {
                return "入力処理中...";
            }
        }

        public virtual string ExportProcessing
        {
            get
            {
                return "出力処理中...";
            }
        }

        public virtual string FilterProcessing
        {
            get
            {
                return "フィルタ処理中...";
            }
        }

        public virtual string ImportProceed
        {
            get
            {
                return "入力完了.";
            }
        }

        public virtual string ExportProceed
        {
            get
            {
                return "出力完了.";
            }
        }

        public virtual string FilterProceed
        {
            get
            {
                return "フィルター完了.";
            }
        }


    }

}
