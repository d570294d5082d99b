/*
 * Drives one run of a text classification pipeline. It loads stop words, builds a dataset from the
 * configuration, then runs term extraction, globalization, weighting, selection, classification,
 * evaluation and reporting in that fixed order. Each stage passes the same configuration and the
 * single DataSet object to a static helper, so later stages see whatever earlier ones stored on
 * it. After each stage returns, its name goes to the output window, and the total elapsed time is
 * reported at the end.
 */
using System;
using PorterStemmerAlgorithm;
using System.IO;

namespace Algorithm
{
    public class AlgorithmTunnel
    {
        #region Properties

        private AlgorithmConfiguration _configuration;
        private IOutputWindow _outputWindow;
        /// <summary>
        /// Null until GetDataSet runs; every stage after that works on this one instance.
        /// </summary>
        private DataSet _dataSet;

        #endregion

        #region Constructor

        public AlgorithmTunnel(
            AlgorithmConfiguration configuration, IOutputWindow outputWindow)
        {
            _configuration = configuration;
            _outputWindow = outputWindow;
        }

        public AlgorithmTunnel()
        {
        }

        #endregion

        #region Method

        /// <summary>
        /// Stages run strictly one after another, and the message after each call names the stage
        /// that just finished. If a stage throws, no later stage runs and no later message is sent.
        /// </summary>
        public void Run()
        {
            _outputWindow.SetMessage("Started");
            
            Initialize();
            _outputWindow.SetMessage("Initialize");
            GetDataSet();
            _outputWindow.SetMessage("GetDataSet");
            GetTerms();
            _outputWindow.SetMessage("GetTerms");
            Globalize();
            _outputWindow.SetMessage("Globalize");
            FeatureWeighting();
            _outputWindow.SetMessage("FeatureWeighting");
            FeatureSelection();
            _outputWindow.SetMessage("FeatureSelection");
            Classification();
            _outputWindow.SetMessage("Classification");
            ResultEvaluation();
            _outputWindow.SetMessage("ResultEvaluation");
            Reporting();
            _outputWindow.SetMessage("Reporting");
            _outputWindow.TotalElapsedTime();

            // Forces a garbage collection once all stages have finished.
            GC.Collect();
        }

        #region Initialize

        private void Initialize()
        {
            StopWordService.Create(_configuration.StopWordFilePath);
        }

        #endregion

        #region GetDataSet

        private void GetDataSet()
        {
            _dataSet = DataSetHelper.GetDataSet(_configuration);
        }

        #endregion

        #region GetTerms

        private void GetTerms()
        {
            GetTermsHelper.GetTerms(_configuration, _dataSet);
        }

        #endregion

        #region Globalize

        private void Globalize()
        {
            GlobalizeHelper.GlobalizeTerms(_configuration, _dataSet);
        }

        #endregion

        #region FeatureWeighting

        private void FeatureWeighting()
        {
            FeatureWeightingHelper.Weighting(_configuration, _dataSet);
        }

        #endregion

        #region FeatureSelection

        private void FeatureSelection()
        {
            FeatureSelectionHelper.Selection(_configuration, _dataSet);
        }

        #endregion

        #region Classification

        private void Classification()
        {
            ClassificationHelper.Classify(_configuration, _dataSet);
        }

        #endregion

        #region ResultEvaluation

        private void ResultEvaluation()
        {
            ResultEvaluationHelper.Evaluate(_configuration, _dataSet);
        }

        #endregion

        #region Reporting

        private void Reporting()
        {
            ReportingHelper.Report(_configuration, _dataSet);
        }

        #endregion

        #endregion
    }
}
