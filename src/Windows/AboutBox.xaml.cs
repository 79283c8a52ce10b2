using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Xml;

namespace selsanex.NavObjectEditor.Windows
{
	public partial class AboutBox : Window
	{
		#region Private Fields

		/// <summary>
		/// Property names that GetResourceData reads by reflection; each must match a public
		/// property of the attribute class it is paired with.
		/// </summary>
		private const string _titleXpath = "Title";
		private const string _descriptionXpath = "Description";
		private const string _productXpath = "Product";
		private const string _copyrightXpath = "Copyright";
		private const string _companyXpath = "Company";

		private const string _applicationRootXpath = "ApplicationInfo/";
		private const string _applicationTitleXpath = "ApplicationInfo/Title";
		private const string _applicationVersionXpath = "ApplicationInfo/Version";
		private const string _applicationDescriptionXpath = "ApplicationInfo/Description";
		private const string _applicationProductXpath = "ApplicationInfo/Product";
		private const string _applicationCopyrightXpath = "ApplicationInfo/Copyright";
		private const string _applicationCompanyXpath = "ApplicationInfo/Company";
		private const string _applicationLinkXpath = "ApplicationInfo/Link/@Value";
		private const string _applicationUriXpath = "ApplicationInfo/Link/@Uri";

		/// <summary>
		/// Stays null until ResourceXmlDocument first loads the resource, then holds that document
		/// for all later lookups.
		/// </summary>
		private XmlDocument _resourceXmlDocument;

		#endregion

		#region Protected Constructors

		/// <summary>
		/// Unlike the public constructor, this sets no owner and attaches no Click handler to
		/// OkButton.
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
			Owner = parent;
			// The handler only closes the window and sets no DialogResult.
			OkButton.Click += (sender, e) => Close();

        }

		#endregion

		#region Private Methods

        private void label1_Copy1_MouseDown(object sender, RoutedEventArgs e)
        {

        }

        private void LinkHandler(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process with the hyperlink's absolute URI instead of letting the window
            // navigate.
            Process.Start(e.Uri.AbsoluteUri);
            // Marks the navigation request as handled so no further handler processes it.
            e.Handled = true;
        }

		/// <summary>
		/// The property named key of the assembly's attribute T, e.g. Title of
		/// AssemblyTitleAttribute; when the assembly has no such attribute or it is empty, the text
		/// at xpath in the resource XML.
		/// </summary>
		private string GetResourceData<T>(string xpath, string key)
		{
			// Inherited attributes are ignored (false), and only the first attribute found is
			// used.
			var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
			var result = attributes.Length > 0 ? typeof(T).GetProperty(key).GetValue(attributes[0], null) as string : null;
			// Example: if AssemblyTitleAttribute is present with an empty Title, the result is the
			// text of ApplicationInfo/Title; if that element is also absent, the result is "".
			return string.IsNullOrEmpty(result) ? GetLogicalResourceString(xpath) : result;
		}

		#endregion

        #region Public Properties

        #region _productTitle

        public string ProductTitle
        {
            get
            {
                return GetResourceData<AssemblyTitleAttribute>(_applicationTitleXpath, _titleXpath);
            }
        }

        #endregion

        public string Version
        {
            get
            {
                // Uses the file version attribute, not the assembly version; the key "Version"
                // names that attribute's property.
                return GetResourceData<AssemblyFileVersionAttribute>(_applicationVersionXpath, "Version");
            }
        }

        public string Description
        {
            get
            {
                return GetResourceData<AssemblyDescriptionAttribute>(_applicationDescriptionXpath, _descriptionXpath);
            }
        }

        public string LicenseAgreement
        {
            get
            {
                // Resolves to ApplicationInfo/LicenseAgreement, with no assembly attribute to fall
                // back on.
                return GetLogicalResourceString(_applicationRootXpath + "LicenseAgreement");
            }
        }

        #region _product
        public string Product
        {
            get
            {
                return GetResourceData<AssemblyProductAttribute>(_applicationProductXpath, _productXpath);
            }
        }
        #endregion

        #region _copyright
        public string Copyright
        {
            get
            {
                return GetResourceData<AssemblyCopyrightAttribute>(_applicationCopyrightXpath, _copyrightXpath);
            }
        }
        #endregion

        #region _licenseType
        public string LicenseType
        {
            get
            {
                return LicensingRoot.LicenseContext.CurrentLicense.LicenseStatus.ToString();
            }
        }
        #endregion

        #region _company
        public string Company
        {
            get
            {
                return GetResourceData<AssemblyCompanyAttribute>(_applicationCompanyXpath, _companyXpath);
            }
        }
        #endregion

        #region _linkText
        public string LinkText
        {
            get
            {
                // Returns the Value attribute of ApplicationInfo/Link, or "" when it is absent.
                return GetLogicalResourceString(_applicationLinkXpath);
            }
        }
        #endregion

        #region _linkUri
        public string LinkUri
        {
            get
            {
                return GetLogicalResourceString(_applicationUriXpath);
            }
        }
        #endregion

        /// <summary>
        /// Overridable so a subclass can supply the XML document. This one is the assembly's
        /// embedded resource AboutBox.xml, loaded on first use.
        /// </summary>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get 
            {
                // Lazy load: only the first get reads the manifest stream, and later gets return
                // the same document.
                if (_resourceXmlDocument == null)
                {
                    _resourceXmlDocument = new XmlDocument();
                    // The using block disposes the resource stream as soon as Load has read it.
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AboutBox.xml"))
                        _resourceXmlDocument.Load(stream);
                }
                return _resourceXmlDocument;
            }
        }

		/// <summary>
		/// The text of the element or attribute at xpathQuery in the resource XML; "" when there is none.
		/// </summary>
		protected virtual string GetLogicalResourceString(string xpathQuery)
		{
			var node = ResourceXmlDocument.SelectSingleNode(xpathQuery);
			// For an attribute node InnerText is its value; for an element it is the concatenated
			// text of all its descendants.
			return node == null ? "" : node.InnerText;
		}

		#endregion
	}

}
