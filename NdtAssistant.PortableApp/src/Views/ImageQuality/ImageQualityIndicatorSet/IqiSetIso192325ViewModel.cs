/*
 * Shows the fixed table of ISO 19232-5 duplex wire pairs. It takes no input. The lookup runs only
 * when ExecuteUseCase is called, which the view does once. OutputImpl turns each pair into a row
 * of "D" plus ElementNo, unsharpness in mm and diameter in mm, and ResultSetHeader holds the
 * localized captions in that same order.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation;
using System.Collections.ObjectModel;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet {
    public class IqiSetIso192325ViewModel : NotificationObject {
        private readonly ILookupIqiIso192325UseCase _useCase;

        public IqiSetIso192325ViewModel(
            ILookupIqiIso192325UseCase useCase,
            AppStrings strings) {
            _useCase = useCase;
            // The tuple positions are the column order: label, unsharpness, diameter.
            ResultSet = new ObservableCollection<Tuple<string, double, double>>();
            ResultSetHeader = new Tuple<string, string, string>(
                strings.IqiDuplexNo,
                strings.IqiUnsharpnessMm, 
                strings.IqiDiameterMm);
        }

        public ObservableCollection<Tuple<string, double, double>> ResultSet { get; }
        public Tuple<string, string, string> ResultSetHeader { get; }


        /// <summary>
        /// Public so the view can run it, and each call reloads the whole table.
        /// </summary>
        public void ExecuteUseCase() {
            _useCase.Execute(new OutputImpl(this));
        }

        private class OutputImpl : ILookupIso192325Output {
            private readonly IqiSetIso192325ViewModel _vm;

            public OutputImpl(IqiSetIso192325ViewModel vm) =>
                _vm = vm;

            public void SetElementsInSet(IEnumerable<Iso19232WirePair> elements) {
                // Clearing first lets a repeated call replace the rows instead of appending
                // duplicates.
                _vm.ResultSet.Clear();
                foreach (var result in elements) {
                    // Both lengths are converted to millimetres to match the "mm" captions in the
                    // header.
                    _vm.ResultSet.Add(new Tuple<string, double, double>(
                        $"D{result.ElementNo}",
                        result.Unsharpness.GetValueAs(DistanceUnit.MilliMeter),
                        result.Diameter.GetValueAs(DistanceUnit.MilliMeter)
                    ));
                }
            }
        }
    }
}
