/*
 * Carries one call to a business service: the service id, name, process version, workflow id and
 * validation service name, a list of DataBundles as the payload, plus locale, visual culture and
 * an access-check flag. The DataBundle property flattens the identity fields, the list and the
 * locale into a bundle named REQUEST_BUNDLE, and the DataBundle constructor reads that shape back.
 * Clone chains the two and then clones each payload bundle, while visual culture and the
 * access-check flag stay outside the flat form.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Com.DraraRia.Platform.DataExchange
{
	[Serializable]
	public class RequestBundle
	{
        /// <summary>
        /// DEFAULT_VERSION fills ServiceProcessVersion in the shorter constructors; the two UNKNOWN
        /// constants match the literals the parameterless constructor passes.
        /// </summary>
        public const string DEFAULT_VERSION = "1.0";
        public const string UNKNOWN_BUSINESS_SERVICE_NAME = "UNKNOWN_BUSINESS_SERVICE_NAME";
        public const string UNKNOWN_BUSINESS_SERVICE_ID = "UNKNOWN_BUSINESS_SERVICE_ID";

        private string businessServiceId;
        private string businessServiceName;
        private string serviceProcessVersion;
        private string workflowProcessID;
        private string businessValidationServiceName;
        private bool requiresAccessCheck = true;

        private IList<DataBundle> dataBundles;
        private string locale;
        /// <summary>
        /// visualCulture starts as an empty string while locale starts null.
        /// </summary>
        private string visualCulture = string.Empty;

        /// <summary>
        /// The constructors chain down to the five-argument one, filling gaps with "1.0" and "NA";
        /// they assign fields directly, so blank values the property setters would reject are
        /// accepted here.
        /// </summary>
        public RequestBundle()
            : this("UNKNOWN_BUSINESS_SERVICE_ID", "UNKNOWN_BUSINESS_SERVICE_NAME")
        {
        }

        public RequestBundle(string businessServiceId, string businessServiceName)
            : this(businessServiceId, businessServiceName, DEFAULT_VERSION)
        {
        }

        public RequestBundle(string businessServiceId, string businessServiceName, string serviceProcessVersion) : this(businessServiceId, businessServiceName, serviceProcessVersion,"NA")
        {
        }

        public RequestBundle(string businessServiceId, string businessServiceName, string serviceProcessVersion, string workflowProcessID) : this(businessServiceId, businessServiceName, serviceProcessVersion, workflowProcessID, "NA")
        {
        }

        public RequestBundle(string businessServiceId, string businessServiceName, string serviceProcessVersion, string workflowProcessID,
            string businessValidationServiceName)
        {
            this.businessServiceId = businessServiceId;
            this.businessServiceName = businessServiceName;
            this.serviceProcessVersion = serviceProcessVersion;
            this.workflowProcessID = workflowProcessID;
            this.businessValidationServiceName = businessValidationServiceName;
            // Starts empty rather than null, so ToString and Clone can iterate it on a fresh
            // instance.
            dataBundles = new List<DataBundle>(0);
        } 

        /// <summary>
        /// Begins from the defaults and copies fields only when the bundle is named REQUEST_BUNDLE;
        /// any other name yields a default request, and a bundle with no name throws
        /// NullReferenceException at the check. A key missing from a matching bundle turns its
        /// field to null.
        /// </summary>
        public RequestBundle(DataBundle dataBundle) : this()
        {
            if (dataBundle.DataBundleName.Equals("REQUEST_BUNDLE"))
            {
                businessServiceId = dataBundle.GetString("BUSINESS_SERVICE_ID");
                businessServiceName = dataBundle.GetString("BUSINESS_SERVICE_NAME");
                businessValidationServiceName = dataBundle.GetString("BUSINESS_VALIDATION_SERVICE_NAME");
                serviceProcessVersion = dataBundle.GetString("SERVICE_PROCESS_VERSION");
                workflowProcessID = dataBundle.GetString("WORK_FLOW_PROCESS_ID");
                // REQUEST_DATA is taken as the same list object, not a copy; a missing value
                // leaves the list null, and a value that is not an IList<DataBundle> throws
                // InvalidCastException.
                dataBundles = (IList<DataBundle>) dataBundle.Get("REQUEST_DATA");
                locale = dataBundle.GetString("LOCALE");
            }
        }

        /// <summary>
        /// Same effect as the BusinessValidationServiceName setter, with no blank check.
        /// </summary>
        public void setBusinessValidationServiceName(string businessValidationServiceName)
        {
            this.businessValidationServiceName = businessValidationServiceName;
        }

        /// <summary>
        /// Locale, visual culture and the access-check flag are left out; each payload bundle
        /// prints in its flat ToString('¶') form, and a null list throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder mBuffer = new StringBuilder();
            mBuffer.Append("Request Bundle=[");
            mBuffer.Append("BusinessServiceId=" + BusinessServiceId + ", ");
            mBuffer.Append("BusinessServiceName=" + BusinessServiceName + ", ");
            mBuffer.Append("BusinessValidationServiceName=" + BusinessValidationServiceName + ", ");
            mBuffer.Append("serviceProcessVersion=" + ServiceProcessVersion + ", ");
            mBuffer.Append("workflowProcessID=" + WorkflowProcessID + ", ");
            mBuffer.Append("RequestData=" + ConvertDataBundleToString(DataBundles));
            mBuffer.Append("]");
            return mBuffer.ToString();
        }


        static private string ConvertDataBundleToString(IList<DataBundle> iList)
        {
            var stbDataBundles = new StringBuilder();
            foreach (DataBundle dataBundle in iList)
            {
                if (dataBundle != null)
                {
                    stbDataBundles.Append(dataBundle.ToString('¶'));
                }
            }
            return stbDataBundles.ToString();
        }

        /// <summary>
        /// Returns a flattened data bundle object form for a request bundle object
        /// </summary>
        public DataBundle DataBundle
        {
            // Builds a fresh bundle on every get, yet REQUEST_DATA holds the live list, so adding
            // to or removing from that list through the bundle changes this request.
            get
            {
                var dataBundle = new DataBundle("REQUEST_BUNDLE");
                dataBundle.Put("BUSINESS_SERVICE_ID", this.businessServiceId);
                dataBundle.Put("BUSINESS_SERVICE_NAME", this.businessServiceName);
                dataBundle.Put("BUSINESS_VALIDATION_SERVICE_NAME", this.businessValidationServiceName);
                dataBundle.Put("SERVICE_PROCESS_VERSION", this.serviceProcessVersion);
                dataBundle.Put("WORK_FLOW_PROCESS_ID", this.workflowProcessID);
                dataBundle.Put("REQUEST_DATA", this.dataBundles);
                dataBundle.Put("LOCALE", locale);
                return dataBundle;
            }
        }

        /// <summary>
        /// Going through the DataBundle property and constructor copies the identity fields and
        /// locale; the shared list is then replaced by per-entry clones, which copy entries but
        /// share values. VisualCulture and RequiresAccessCheck get their defaults in the copy, and
        /// a null list or null entry throws NullReferenceException.
        /// </summary>
        public RequestBundle Clone()
        {
            var requestBundle = new RequestBundle(this.DataBundle);
            IList<DataBundle> dataBundles =new List<DataBundle>(this.DataBundles.Count);
            foreach (DataBundle dataBundle in this.DataBundles)
            {
                dataBundles.Add(dataBundle.Clone());
            }
            requestBundle.DataBundles = dataBundles;
            return requestBundle;
        }

        public string VisualCulture
        {
            set { this.visualCulture = value; }
            get { return visualCulture; }
        }

        /// <summary>
        /// The four identity setters reject null or whitespace with NullReferenceException, while
        /// BusinessValidationServiceName, Locale, VisualCulture and DataBundles take any value,
        /// null included.
        /// </summary>
        public string BusinessServiceId
        {
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new NullReferenceException("Business Service id cannot be blank or empty.");
                }
                this.businessServiceId = value;
            }
            get { return this.businessServiceId; }
        }

        public string BusinessServiceName
        {
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new NullReferenceException("Business Service Name cannot be blank or empty");
                }
                this.businessServiceName = value;
            }
            get { return this.businessServiceName; }
        }

        public string ServiceProcessVersion
        {
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new NullReferenceException("Business Service Process Version cannot be blank or empty");
                }
                this.serviceProcessVersion = value;
            }
            get { return this.serviceProcessVersion; }
        }

        public string WorkflowProcessID
        {
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new NullReferenceException("Workflow Process ID cannot be blank or empty");
                }
                this.workflowProcessID = value;
            }
            get { return this.workflowProcessID; }
        }

        public string BusinessValidationServiceName
        {
            set { this.businessValidationServiceName = value; }
            get { return this.businessValidationServiceName; }
        }

        public IList<DataBundle> DataBundles
        {
            set { dataBundles = value; }
            get { return dataBundles; }
        }

        public string Locale
        {
            set { this.locale = value; }
            get { return locale; }
        }

        /// <summary>
        /// Defaults to true and is carried by neither the flat DataBundle form nor Clone.
        /// </summary>
        public bool RequiresAccessCheck
        {
            set { this.requiresAccessCheck = value; }
            get { return requiresAccessCheck; }
        }
    }
}
