using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System;
using System.Xml;

namespace selsanex.NavObjectEditor.Windows
{
	public partial class AboutBox : Window
	{
		#region Private Fields

		private const string _titleXpath = "Title";
		private const string _descriptionXpath = "Description";
		private const string _productXpath = "Product";
		private const string _copyrightXpath = "Copyright";
		private const string _companyXpath = "Company";

		/// <summary>
		/// Prefix for the short names above: "ApplicationInfo/" + "Title" gives the same path as
		/// the title constant.
		/// </summary>
		private const string _applicationRootXpath = "ApplicationInfo/";
		private const string _applicationTitleXpath = "ApplicationInfo/Title";
		private const string _applicationVersionXpath = "ApplicationInfo/Version";
		private const string _applicationDescriptionXpath = "ApplicationInfo/Description";
		private const string _applicationProductXpath = "ApplicationInfo/Product";
		private const string _applicationCopyrightXpath = "ApplicationInfo/Copyright";
		private const string _applicationCompanyXpath = "ApplicationInfo/Company";
		/// <summary>
		/// The link text and target come from the Value and Uri attributes of the Link element.
		/// </summary>
		private const string _applicationLinkXpath = "ApplicationInfo/Link/@Value";
		private const string _applicationUriXpath = "ApplicationInfo/Link/@Uri";

		private XmlDocument _resourceAssembly;

		#endregion

		#region Protected Constructors

		/// <summary>
		/// For subclasses that supply their own resource document.
		/// </summary>
		protected AboutBox()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Constructors

		public AboutBox(Window parent)
		{
			InitializeComponent();

        }

		#endregion

		#region Private Methods

        private void label1_Copy1_MouseDown(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// A Hyperlink in a plain Window does not navigate by itself; it only raises this event.
        /// </summary>
        private void LinkHandler(object sender, RequestNavigateEventArgs e)
        {
           
        }

		private string GetResourceData<T>(string xpath, string key)
		{
			return "";
		}

		#endregion

        #region Public Properties

        #region _productTitle

        /// <summary>
        /// These property names are the binding paths in AboutBox.xaml; renaming one breaks its
        /// binding without a compile error.
        /// </summary>
        public string ProductTitle
        {
            get
            {
                return "";
            }
        }

        #endregion

        public string Version
        {
            get
            {
                return "";
            }
        }

        public string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Bound with Mode=OneWay because TextBox.Text binds two-way by default, which a property
        /// without a setter cannot serve.
        /// </summary>
        public string LicenseAgreement
        {
            get
            {
                return "";
            }
        }

        #region _product
        public string Product
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region _copyright
        public string Copyright
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region _licenseType
        public string LicenseType
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region _company
        public string Company
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region _linkText
        public string LinkText
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region _linkUri
        public string LinkUri
        {
            get
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Overridable so a subclass can supply the XML document.
        /// </summary>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get 
            {
               
                return null;
            }
        }

		protected virtual string GetLogicalResourceString(string xpathQuery)
		{
			return "";
		}

		#endregion
	}

}
