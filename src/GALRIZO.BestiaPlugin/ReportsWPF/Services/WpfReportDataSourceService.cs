/*
 * Loads a WPF planning document from an XML path and prepares the report data source in three
 * steps: parse, validate, then ask the user for options. Each step can stop early and return the
 * partly filled model, carrying either a failed validation result or a cancel flag. Callers must
 * therefore check both before using UserOptions.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.XMLParser;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpfReportDataSourceService : IWpfReportDataSourceService
    {

        public IWpfXmlParser _xmlParserService;
        private IWpfOptionsService _userOptionsServie;
        private ILicenseValidatorService licenceValidtor;
        private IValidatorWpfDocument _wpfDocumentValidator;
        public WpfReportDataSourceService(IWpfOptionsService optionsServie, IWpfXmlParser xmlParser, ILicenseValidatorService licenceValidtor,
            IValidatorWpfDocument wpfDocumentValidator)
        {
            _userOptionsServie = optionsServie;
            _xmlParserService = xmlParser;
            this.licenceValidtor = licenceValidtor;
            this._wpfDocumentValidator = wpfDocumentValidator;

        }
        public WpfReportDataSourceService(IEnumerable<ILegalActAuthor> legislativeBodyAuthor)

        {
            licenceValidtor = new LicenseValidatorService();
            // Options come from the wizard dialog, which receives the authors list handed to this
            // constructor.
            _userOptionsServie = new WpfWizzardOptionsService(licenceValidtor, legislativeBodyAuthor);
            _xmlParserService = new WpfXmlParser();
            _wpfDocumentValidator = new ValidatorWpfDocument();

        }
        public WpfReportDataSourceService(IWpfOptionsService userOptionsService)
        {
            _userOptionsServie = userOptionsService;
            _xmlParserService = new WpfXmlParser();
            _wpfDocumentValidator = new ValidatorWpfDocument();
        }

        public WpfDataSourceModel GetReportSource(string pathtoXml)
        {
            var wpfDocumentValidator = new ValidatorWpfDocument();
            var response = new WpfDataSourceModel();




            try
            {
                // Any exception thrown by the parser lands in the catch below instead of
                // propagating.
                var model = _xmlParserService.GetModel(pathtoXml);
                    response.DocumentModel = model;
                }
            catch (Exception ex)
            {
                try
                {
                    // Logging has its own try so that a failure to reach the plugin controller
                    // cannot hide the parse error reported below.
                    Plugin.ThisPlugin.GetPluginController().LogException(ex);
                }
                catch
                {

                }


                response.ValidatinResult.IsValid = false;
                response.ValidatinResult.Message = "Wyjątek podczas wczytywania dokumentu XML. Sprawdź czy został wybrany dokument WPF.\nKomunikat błędu: " + ex.Message;
                return response;

            }

            // Validation replaces the whole result object, and options are requested only for a
            // valid document.
            response.ValidatinResult = wpfDocumentValidator.IsDocumentValid(response.DocumentModel);
            if (response.ValidatinResult.IsValid == false)
                return response;

            var options = _userOptionsServie.GetUserOptions(response.DocumentModel);
            // On cancel, UserOptions stays unset and only the cancel flag is raised.
            if (options.IsUserCanceled == true)
            {
                response.IsUserCaneled = true;
                return response;
            }
            response.UserOptions = options;


            return response;

        }
    }
}
