/*
 * Handles the reply to an account-transaction download request: it hides the loader, stops if
 * CheckForException rejects the reply, takes the record whose "1017" value is "25", and passes its
 * "1407" and "1432" values to DownloadDocument, which hands them to AppUtility to save and open.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Common;
using System.Collections.Generic;
using System;
using System.Linq;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Account
{
    public partial class TransactionDetails : ContentPage, IQueryAttributable
    {
        public void NativeMBGetAccountTransactionDownloadCompleted(IList<BFDictionary<string, string>> rsList)
        {
            // The loader is hidden before the exception check, so it is cleared even when the
            // reply is rejected.
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (Utility.CheckForException(rsList, this))
            {
                if ((rsList.Any(x => "25".Equals(x["1017"]))))
                {
                    // Single throws if more than one record has "1017" equal to "25"; the Any
                    // check above only rules out zero matches.
                    var getaccountTransactionDownloadRecord = rsList.Where(x => "25".Equals(x["1017"])).Single();
                    if (getaccountTransactionDownloadRecord != null)
                    {
                        var _downloadFileName = string.Empty;
                        var _downloadFileContent = string.Empty;
                        _downloadFileName = getaccountTransactionDownloadRecord["1432"];
                        _downloadFileContent = getaccountTransactionDownloadRecord["1407"];
                        DownloadDocument(_downloadFileContent, _downloadFileName);
                    }
                }
            }
        }
        /// <summary>
        /// The first parameter is passed through ParseFileNameToSaveLocally, and both values are
        /// stored in the page's members before DownloadAndOpenFile receives them.
        /// </summary>
        void DownloadDocument(string fileName, string fileContent)
        {
            _downloadFileName = AppUtility.ParseFileNameToSaveLocally(fileName);
            _downloadFileContent = fileContent;
            AppUtility.DownloadAndOpenFile(_downloadFileName, _downloadFileContent);
        }
    }
}
