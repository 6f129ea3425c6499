/*
 * Shows a climate map image for a chosen pair of climate value type and region. The image comes
 * from a list of image assignments that is loaded when a license-checked event arrives. Changing
 * either selection clears the current assignment. Once both selections are set, it looks up the
 * single matching assignment, decodes its raw document bytes into a bitmap and exposes the bitmap
 * with a German or English description. In demo mode the region command accepts only two region
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telvibex.Common.App.Interfaces;
using Telvibex.MVVM;
using Telvibex.PrismEvents;
using Telvibex.PrismServices;
using PolSelec.DataModel.Core;
using PolSelec.Definitions.Core;
using PolSelec.Domain;
using PolSelecNew.Ui.Interfaces;
using Prism.Events;

namespace PolSelecNew.Ui.ViewModels.Extras
{
    public class KlimakartenViewModel : BaseViewmodel
    {        
        /// <summary>
        /// Stays null until OnLicenseChecked runs; any lookup before that finds nothing and clears
        /// the map.
        /// </summary>
        List<KlimaImageAssignments> _allPngImageAssignments;
        private ImageSource _imageSource;

        private KlimaImageAssignments _pngImageAssignment;
        private ICommand _cmdSelectRegion;
        IMainInteractorUi _mainInteractorUi;

        bool _isDemoVersion;
        ISoftwareVersionProviderBase _softwareVersionProvider;
        private EnumDefinitions.ETypeOfKlimaWert? _typeOfKlimaWert;
        private EnumDefinitions.ETypeOfRegion? _typeOfRegion;

        public KlimakartenViewModel()
        {
           IEventAggregator eventAggregator = PrismServiceManager.Instance.Resolve<IEventAggregator>();
           eventAggregator?.GetEvent<LicenseCheckedEvent>().Subscribe(OnLicenseChecked);

            _mainInteractorUi = PrismServiceManager.Instance
                .Resolve<IMainInteractorUi>();

            _softwareVersionProvider = PrismServiceManager.Instance.Resolve<ISoftwareVersionProviderBase>();
            // The demo state is read once here; the handler below keeps it in step with later
            // changes.
            IsDemoVersion = _softwareVersionProvider.IsDemoVersion;

            _softwareVersionProvider.OnIsDemoVersionChanged += (isDemoVersion) =>
            {
                IsDemoVersion = isDemoVersion;
            };
        }

        #region Properties

        public bool IsDemoVersion
        {
            get => _isDemoVersion;
            set => SetField(ref _isDemoVersion, value);
        }
        public ICommand CmdSelectRegion
		{
			get
			{
				return _cmdSelectRegion ?? (_cmdSelectRegion = new RelayCommand(CmdSelectRegion_Execute, CmdSelectRegion_CanExecute));
			}
		}
        public string ImageDescription
        {
            get
            {
                return Language == "de" ? PngImageAssignment?.Dokumente?.Description : PngImageAssignment?.Dokumente?.DescriptionEn;
            }
        }
        /// <summary>
        /// True only when both selections are made and the climate value is UV radiation; the
        /// setters for both selections raise its change.
        /// </summary>
        public bool IsUvStrahlungImageVisible => _typeOfKlimaWert.HasValue && _typeOfRegion.HasValue &&
                                                 _typeOfKlimaWert.Value == EnumDefinitions.ETypeOfKlimaWert.UV_Strahlung;

        public ImageSource KartenImage
		{
			get { return _imageSource; }
			set { SetField(ref _imageSource, value); }
		}
		public KlimaImageAssignments PngImageAssignment
		{
			get { return _pngImageAssignment; }
			set
			{
				if(SetField(ref _pngImageAssignment, value))
                    OnPropertyChanged(nameof(ImageDescription));
			}
		}
		public EnumDefinitions.ETypeOfKlimaWert? TypeOfKlimaWert
		{
			get { return _typeOfKlimaWert; }
			set
			{
				if(SetField(ref _typeOfKlimaWert, value))
				{
					OnPropertyChanged(nameof(IsUvStrahlungImageVisible));
					OnPropertyChanged(nameof(ArtUndRegionSelected));
                    // The old assignment is dropped before the lookup, so a failed lookup leaves
                    // no stale description. UpdateKarte returns early while the other selection is
                    // still null, which keeps this cleared state.
                    PngImageAssignment = null;
                    UpdateKarte();
				}					
			}
		}
		public EnumDefinitions.ETypeOfRegion? TypeOfRegion
		{
			get { return _typeOfRegion; }
			set
			{
				if(SetField(ref _typeOfRegion, value))
				{
					OnPropertyChanged(nameof(IsUvStrahlungImageVisible));
					OnPropertyChanged(nameof(ArtUndRegionSelected));
					PngImageAssignment = null;
					UpdateKarte();
				}					
			}
		}
        public bool ArtUndRegionSelected => _typeOfRegion.HasValue && _typeOfKlimaWert.HasValue;
        #endregion

        /// <summary>
        /// Outside demo mode any parameter enables the command. A null provider makes the first
        /// comparison false, so the demo rules apply. In demo mode only the strings "Afrika" and
        /// "Australien" enable it; for example "Europa" returns false.
        /// </summary>
        private bool CmdSelectRegion_CanExecute(object obj)
        {
            if (_softwareVersionProvider?.IsDemoVersion == false) return true;

            if (obj == null)
                return false;

            string str = obj as string;
            return str == "Afrika" || str == "Australien";
        }

        private void CmdSelectRegion_Execute(object obj)
        {
           
        }

        private void OnLicenseChecked(LicenseCheckedPayload payload)
        {
            _allPngImageAssignments = _mainInteractorUi.ReadKlimaImageDocumentAssignments();
        }
        private void UpdateKarte()
        {
            if (_typeOfKlimaWert == null || _typeOfRegion == null)
                return;            

            // Enum values are compared as ints with the stored assignment fields. SingleOrDefault
            // returns null when nothing matches and throws if more than one assignment matches the
            // pair.
            PngImageAssignment = _allPngImageAssignments?.SingleOrDefault(m => m.TypeOfKlimaWert == (int)_typeOfKlimaWert.Value && m.TypeOfRegion == (int)_typeOfRegion.Value);

            if (PngImageAssignment == null)
            {
                KartenImage = null;
                return;
            }

            // The memory stream becomes the BitmapImage's source and is not disposed here.
            MemoryStream ms = new MemoryStream(DmBase.GetAllRawData(PngImageAssignment.Dokumente));

            BitmapImage bmi = new BitmapImage();
            bmi.BeginInit();
            bmi.StreamSource = ms;
            bmi.EndInit();

            KartenImage = bmi;
            // The PngImageAssignment setter raises this only when the assignment changes. This
            // call also covers the case where the same assignment is found again.
            NotifyPropertyChanged(m => ImageDescription);
        }
    }
}
