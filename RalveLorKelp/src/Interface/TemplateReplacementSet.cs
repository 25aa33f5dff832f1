/*
 * Bundles a tag and a description with a replacement delegate; the constructor sets all three, and
 * each stays writable afterwards through its public setter.
 */
namespace RalveLor.Kelp.Interface {
    public class TemplateReplacementSet {
        public TemplateReplacementSet(string tag, string descr, ReplaceProc proc) {
            Tag = tag;
            Description = descr;
            Replacer = proc;
        }

        public string Tag {
            get;
            set;
        }

        public string Description {
            get;
            set;
        }

        /// <summary>
        /// Receives the current Block and returns the text to put in its place.
        /// </summary>
        public delegate string ReplaceProc(Block current);

        public ReplaceProc Replacer {
            get;
            set;
        }
    }
}
