/*
 * Looks up the typed text as a noun in a WordNet dictionary and spreads the related words over
 * five list boxes. The constructor builds the controls first and then opens the engine. The search
 * button is the form's accept button, so pressing Enter also runs a search. Each search clears
 * every list, adds the words of each matching sense as synonyms, then walks each sense's relations
 * and routes the related words by relation kind. Words that land in the catch-all list are
 * labelled with a name from GetAttributeValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WordNET;
using LAIR.Collections.Generic;

namespace WordNETTest
{
    public class WordNETEngineTestForm : Form
    {
        /// <summary>
        /// Created once in the constructor and reused by every search, so the dictionary is opened
        /// only once per form.
        /// </summary>
        private WordNetEngine _engine;

        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.TextBox tb_text;
        private System.Windows.Forms.Label lbl_text;
        private System.Windows.Forms.ListBox lb_synonym;
        private System.Windows.Forms.Label lbl_synonym;
        private System.Windows.Forms.Label lbl_hypernym;
        private System.Windows.Forms.ListBox lb_hypernym;
        private System.Windows.Forms.Label lbl_hyponym;
        private System.Windows.Forms.ListBox lb_hyponym;
        private System.Windows.Forms.Label lbl_merenym;
        private System.Windows.Forms.ListBox lb_merenym;
        private System.Windows.Forms.Label lbl_others;
        private System.Windows.Forms.ListBox lb_others;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WordNETEngineTestForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The relative path resolves against the process's current working directory, not the
            // executable's folder, so starting the program from elsewhere makes it look for a
            // different dict folder.
            _engine = new WordNetEngine(".\\dict", false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose; the base
            // class still runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_search = new System.Windows.Forms.Button();
            this.tb_text = new System.Windows.Forms.TextBox();
            this.lbl_text = new System.Windows.Forms.Label();
            this.lb_synonym = new System.Windows.Forms.ListBox();
            this.lbl_synonym = new System.Windows.Forms.Label();
            this.lbl_hypernym = new System.Windows.Forms.Label();
            this.lb_hypernym = new System.Windows.Forms.ListBox();
            this.lbl_hyponym = new System.Windows.Forms.Label();
            this.lb_hyponym = new System.Windows.Forms.ListBox();
            this.lbl_merenym = new System.Windows.Forms.Label();
            this.lb_merenym = new System.Windows.Forms.ListBox();
            this.lbl_others = new System.Windows.Forms.Label();
            this.lb_others = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(16, 43);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(819, 56);
            this.btn_search.TabIndex = 0;
            this.btn_search.Text = "Search";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // tb_text
            // 
            this.tb_text.Location = new System.Drawing.Point(53, 17);
            this.tb_text.Name = "tb_text";
            this.tb_text.Size = new System.Drawing.Size(782, 20);
            this.tb_text.TabIndex = 1;
            // 
            // lbl_text
            // 
            this.lbl_text.AutoSize = true;
            this.lbl_text.Location = new System.Drawing.Point(13, 20);
            this.lbl_text.Name = "lbl_text";
            this.lbl_text.Size = new System.Drawing.Size(34, 13);
            this.lbl_text.TabIndex = 2;
            this.lbl_text.Text = "Text :";
            // 
            // lb_synonym
            // 
            this.lb_synonym.FormattingEnabled = true;
            this.lb_synonym.Location = new System.Drawing.Point(22, 120);
            this.lb_synonym.Name = "lb_synonym";
            this.lb_synonym.Size = new System.Drawing.Size(150, 225);
            this.lb_synonym.TabIndex = 3;
            // 
            // lbl_synonym
            // 
            this.lbl_synonym.AutoSize = true;
            this.lbl_synonym.Location = new System.Drawing.Point(19, 104);
            this.lbl_synonym.Name = "lbl_synonym";
            this.lbl_synonym.Size = new System.Drawing.Size(61, 13);
            this.lbl_synonym.TabIndex = 4;
            this.lbl_synonym.Text = "Synonyms :";
            // 
            // lbl_hypernym
            // 
            this.lbl_hypernym.AutoSize = true;
            this.lbl_hypernym.Location = new System.Drawing.Point(184, 104);
            this.lbl_hypernym.Name = "lbl_hypernym";
            this.lbl_hypernym.Size = new System.Drawing.Size(65, 13);
            this.lbl_hypernym.TabIndex = 6;
            this.lbl_hypernym.Text = "Hypernyms :";
            // 
            // lb_hypernym
            // 
            this.lb_hypernym.FormattingEnabled = true;
            this.lb_hypernym.Location = new System.Drawing.Point(187, 120);
            this.lb_hypernym.Name = "lb_hypernym";
            this.lb_hypernym.Size = new System.Drawing.Size(150, 225);
            this.lb_hypernym.TabIndex = 5;
            // 
            // lbl_hyponym
            // 
            this.lbl_hyponym.AutoSize = true;
            this.lbl_hyponym.Location = new System.Drawing.Point(350, 104);
            this.lbl_hyponym.Name = "lbl_hyponym";
            this.lbl_hyponym.Size = new System.Drawing.Size(62, 13);
            this.lbl_hyponym.TabIndex = 8;
            this.lbl_hyponym.Text = "Hyponyms :";
            // 
            // lb_hyponym
            // 
            this.lb_hyponym.FormattingEnabled = true;
            this.lb_hyponym.Location = new System.Drawing.Point(353, 120);
            this.lb_hyponym.Name = "lb_hyponym";
            this.lb_hyponym.Size = new System.Drawing.Size(150, 225);
            this.lb_hyponym.TabIndex = 7;
            // 
            // lbl_merenym
            // 
            this.lbl_merenym.AutoSize = true;
            this.lbl_merenym.Location = new System.Drawing.Point(516, 104);
            this.lbl_merenym.Name = "lbl_merenym";
            this.lbl_merenym.Size = new System.Drawing.Size(61, 13);
            this.lbl_merenym.TabIndex = 10;
            this.lbl_merenym.Text = "Merenyms :";
            // 
            // lb_merenym
            // 
            this.lb_merenym.FormattingEnabled = true;
            this.lb_merenym.Location = new System.Drawing.Point(519, 120);
            this.lb_merenym.Name = "lb_merenym";
            this.lb_merenym.Size = new System.Drawing.Size(150, 225);
            this.lb_merenym.TabIndex = 9;
            // 
            // lbl_others
            // 
            this.lbl_others.AutoSize = true;
            this.lbl_others.Location = new System.Drawing.Point(682, 104);
            this.lbl_others.Name = "lbl_others";
            this.lbl_others.Size = new System.Drawing.Size(44, 13);
            this.lbl_others.TabIndex = 12;
            this.lbl_others.Text = "Others :";
            // 
            // lb_others
            // 
            this.lb_others.FormattingEnabled = true;
            this.lb_others.Location = new System.Drawing.Point(685, 120);
            this.lb_others.Name = "lb_others";
            this.lb_others.Size = new System.Drawing.Size(150, 225);
            this.lb_others.TabIndex = 11;
            // 
            // WordNETEngineTestForm
            // 
            this.AcceptButton = this.btn_search;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 362);
            this.Controls.Add(this.lbl_others);
            this.Controls.Add(this.lb_others);
            this.Controls.Add(this.lbl_merenym);
            this.Controls.Add(this.lb_merenym);
            this.Controls.Add(this.lbl_hyponym);
            this.Controls.Add(this.lb_hyponym);
            this.Controls.Add(this.lbl_hypernym);
            this.Controls.Add(this.lb_hypernym);
            this.Controls.Add(this.lbl_synonym);
            this.Controls.Add(this.lb_synonym);
            this.Controls.Add(this.lbl_text);
            this.Controls.Add(this.tb_text);
            this.Controls.Add(this.btn_search);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WordNETEngineTestForm";
            this.Text = "WordNET Engine Test Form";
            this.Load += new System.EventHandler(this.WordNETEngineTestForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void btn_search_Click(object sender, EventArgs e)
        {
            // Every later step only appends with Add or AddRange, so without this the results of
            // earlier searches would pile up.
            ClearListBoxes();

            // The text is passed exactly as typed and only noun senses are requested, so verb or
            // adjective senses of the same word never appear.
            var synSets = _engine.GetSynSets(tb_text.Text, WordNetEngine.POS.Noun);
            
            // AddRange does not remove duplicates, so a word shared by several senses is listed
            // once per sense.
            foreach(var synset in synSets)
            {
                lb_synonym.Items.AddRange(synset.Words.ToArray());
            }

            // This second pass runs over the same senses, so each relation list is grouped by
            // sense in the order GetSynSets returned them.
            foreach (var synset in synSets)
            {
                foreach (WordNetEngine.SynSetRelation relation in synset.SynSetRelations)
                {
                    // This yields only the synsets reached through this one relation, and each of
                    // their words is routed by the switch below.
                    Set<SynSet> relatedSynSets = synset.GetRelatedSynSets(relation, false);
                    foreach (SynSet relatedSynSet in relatedSynSets)
                    {
                        // Hypernyms and hyponyms each get their own list. Any relation not named
                        // in a case falls to the default, holonyms included.
                        switch (relation)
                        {
                            case WordNetEngine.SynSetRelation.Hypernym:
                                lb_hypernym.Items.AddRange(relatedSynSet.Words.ToArray());
                                break;
                            case WordNetEngine.SynSetRelation.Hyponym:
                                lb_hyponym.Items.AddRange(relatedSynSet.Words.ToArray());
                                break;
                            // Member, part and substance meronyms share one list with no label, so
                            // their kinds can't be told apart once shown.
                            case WordNetEngine.SynSetRelation.MemberMeronym:
                            case WordNetEngine.SynSetRelation.PartMeronym:
                            case WordNetEngine.SynSetRelation.SubstanceMeronym:
                                lb_merenym.Items.AddRange(relatedSynSet.Words.ToArray());
                                break;
                            default:
                                // The Others list mixes many relation kinds, so each word is
                                // prefixed with its relation name; an Antonym word "x" shows as
                                // "Antonym : x".
                                foreach(string word in relatedSynSet.Words)
                                {
                                    lb_others.Items.Add(GetAttributeValue(relation) + " : " + word);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear all Listbox element
        /// </summary>
        public void ClearListBoxes()
        {
            // Public and called at the start of each search; it empties only the five result lists
            // and leaves the text box as it is.
            lb_synonym.Items.Clear();
            lb_hypernym.Items.Clear();
            lb_hyponym.Items.Clear();
            lb_merenym.Items.Clear();
            lb_others.Items.Clear();
        }

        /// <summary>
        /// returns the string of a WordNetEngine.SynSetRelation
        /// </summary>
        /// <param name="relation"></param>
        /// <returns></returns>
        public string GetAttributeValue(WordNetEngine.SynSetRelation relation)
        {
            // Each named member maps to its own identifier text. Any value not listed falls to the
            // default and gets no name, leaving only the separator before the word.
            switch (relation)
            {
                case WordNetEngine.SynSetRelation.None:
                    return "None";
                case WordNetEngine.SynSetRelation.AlsoSee:
                    return "AlsoSee";
                case WordNetEngine.SynSetRelation.Antonym:
                    return "Antonym";
                case WordNetEngine.SynSetRelation.Attribute:
                    return "Attribute";
                case WordNetEngine.SynSetRelation.Cause:
                    return "Cause";
                case WordNetEngine.SynSetRelation.DerivationallyRelated:
                    return "DerivationallyRelated";
                case WordNetEngine.SynSetRelation.DerivedFromAdjective:
                    return "DerivedFromAdjective";
                case WordNetEngine.SynSetRelation.Entailment:
                    return "Entailment";
                case WordNetEngine.SynSetRelation.Hypernym:
                    return "Hypernym";
                case WordNetEngine.SynSetRelation.Hyponym:
                    return "Hyponym";
                case WordNetEngine.SynSetRelation.InstanceHypernym:
                    return "InstanceHypernym";
                case WordNetEngine.SynSetRelation.InstanceHyponym:
                    return "InstanceHyponym";
                case WordNetEngine.SynSetRelation.MemberHolonym:
                    return "MemberHolonym";
                case WordNetEngine.SynSetRelation.MemberMeronym:
                    return "MemberMeronym";
                case WordNetEngine.SynSetRelation.PartHolonym:
                    return "PartHolonym";
                case WordNetEngine.SynSetRelation.ParticipleOfVerb:
                    return "ParticipleOfVerb";
                case WordNetEngine.SynSetRelation.PartMeronym:
                    return "PartMeronym";
                case WordNetEngine.SynSetRelation.Pertainym:
                    return "Pertainym";
                case WordNetEngine.SynSetRelation.RegionDomain:
                    return "RegionDomain";
                case WordNetEngine.SynSetRelation.RegionDomainMember:
                    return "RegionDomainMember";
                case WordNetEngine.SynSetRelation.SimilarTo:
                    return "SimilarTo";
                case WordNetEngine.SynSetRelation.SubstanceHolonym:
                    return "SubstanceHolonym";
                case WordNetEngine.SynSetRelation.SubstanceMeronym:
                    return "SubstanceMeronym";
                case WordNetEngine.SynSetRelation.TopicDomain:
                    return "TopicDomain";
                case WordNetEngine.SynSetRelation.TopicDomainMember:
                    return "TopicDomainMember";
                case WordNetEngine.SynSetRelation.UsageDomain:
                    return "UsageDomain";
                case WordNetEngine.SynSetRelation.UsageDomainMember:
                    return "UsageDomainMember";
                case WordNetEngine.SynSetRelation.VerbGroup:
                    return "VerbGroup";
                default:
                    return "";
            }
        }

        private void WordNETEngineTestForm_Load(object sender, EventArgs e)
        {
            // Focus is set on load so the user can type at once and press Enter to search.
            tb_text.Focus();
        }
    }
}
