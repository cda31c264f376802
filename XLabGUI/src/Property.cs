using System.Windows.Forms;

namespace XLabGUI
{
    // ------ Property ------------------------------------------------------------------
    // #pic:small_cfg#General property class implementing the writeable Name property
    public class Property
    {
        // #pic:motor#
        // Variable holding value for Name property
        protected string name = string.Empty;
      
        // #pic:forward#
        // Constructor without Name parameter
        // Implicit use of default value for the name property 
        public Property()
        {
        }

        // #pic:down#
        // Constructor with Name parameter
        public Property(string pname)
        {
            // The value is stored as given, so passing null leaves Name null; only the
            // parameterless constructor keeps the empty-string default.
            name = pname;
        }

        // ***** End of Constructors ******************************************

        // ***** Properties ****************************************************

        // #pic:stamp#
        // Gets or sets the value of the name property
        public string Name
        {
            get { return name; }
            // Accepts any value unchecked, including null; derived classes may also write the
            // protected field directly.
            set { name = value; }
        }
    }
}
