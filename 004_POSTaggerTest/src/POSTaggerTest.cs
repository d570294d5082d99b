/*
 * Tokenizes the text box contents on each button click, tags the tokens, and shows the token-tag
 * pairs as grid rows. The tagger is built in the load handler from a lexicon data file generated
 * just before it, so clicks rely on the load having run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace POSTaggerTest
{
    /// <summary>
    /// A test form for the POSTagger library.
    /// </summary>
    public partial class POSTaggerForm : Form
    {
        private string lexiconFileName = "LEXICON";
        private string lexFileName = "lex.dat";
        private POSTagger.NLPLib _nlpLib;

        public POSTaggerForm()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.POSTaggerForm_Load);
        }

        void POSTaggerForm_Load(object sender, EventArgs e)
        {
            POSTagger.MakeLex.CreateLex(lexiconFileName, lexFileName);
            _nlpLib = new POSTagger.NLPLib(lexFileName);
        }

        private void btn_find_POST_Click(object sender, EventArgs e)
        {
            List<string> _tokenList = _nlpLib.Tokenize(tb_text.Text);
            List<string> _tagList = _nlpLib.Tag(_tokenList);
            List<Helper> _helper = new List<Helper>();

            // Pairs each tag with the token at the same index, so the tag list must not outnumber
            // the tokens.
            for (int i = 0; i < _tagList.Count; i++)
            {
                _helper.Add(new Helper()
                {
                    Term=_tokenList[i],
                    Tag=_tagList[i], 
                });                
            }

            // The grid builds its Term and Tag columns from Helper's public properties.
            dgv_POSTs.DataSource = _helper;
        }

    }

    public class Helper
    {
        public string Term { get; set; }
        public string Tag { get; set; }
    }

}
