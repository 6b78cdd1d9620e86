/*
 * Runs a stored barcode decoder definition against a scanned string and passes decoder and
 * assignment storage through to the repository. Calculate first sets the barcode value. It can
 * then run a GS1 parse through the legacy decoder, after which it fills '#'-named internal
 * variables from the business item header. Next it runs the enabled rules until all are calculated
 * or one marked to stop fails. It returns the variables marked PassToOutput that hold a value, and
 * throws when one of them carries a forced error message.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.Barcoder;
using CylaLia.WMS.API.Barcoder.Enums;
using CylaLia.WMS.API.BusinessObjects.Barcoder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public class BarcoderService
    {
        IBarcodeDecoderRepository _decoderRepository;
        /// <summary>
        /// Set only by the two-argument constructor. When it is null, Calculate does no trimming
        /// and no GS1 parsing.
        /// </summary>
        public BarcodeDecoder LegacyDecoder { get; }

        public BarcoderService(IBarcodeDecoderRepository decoderRepository)
        {
            _decoderRepository = decoderRepository;
        }

        public BarcoderService(IBarcodeDecoderRepository decoderRepository, BarcodeDecoder legacyDecoder) : this(decoderRepository)
        {
            LegacyDecoder = legacyDecoder;
        }

        public BarcodeCalculationResult Calculate(string code, string barcode, BusinessItem businessItem = null)
        {
            // Loads the decoder by code and runs the full calculation on it.
            BarcodeDecoderHeader decoder = _decoderRepository.GetByCode(code);

            return Calculate(decoder, barcode, businessItem);
        }

        public BarcodeCalculationResult Calculate(BarcodeDecoderHeader decoder, string barcode, BusinessItem businessItem = null)
        {
            BarcodeCalculationResult result = new BarcodeCalculationResult();

            string barcodeToSetValue = barcode;
            if (LegacyDecoder != null)
            {
                // Trim removes any run of the legacy start and end characters from both ends, and
                // only this trimmed string is set on the decoder.
                barcodeToSetValue = barcodeToSetValue.Trim(new char[] { LegacyDecoder.BarcodeStart, LegacyDecoder.BarcodeEnd });
            }
            decoder.SetBarcodeValue(barcodeToSetValue);


            // The GS1 parse is given the untrimmed barcode, so the legacy decoder sees its own
            // start and end characters.
            if (decoder.UseGs1Decoder && LegacyDecoder != null && !string.IsNullOrEmpty(barcode))
            {
                LegacyDecoder.Parse(barcode);
                foreach (var key in LegacyDecoder.RecognizedIdentificationKeys)
                {
                    // A parsed key fills the first internal variable whose GS1 code matches the
                    // key, ignoring case.
                    BarcodeVariable barcodeVariable = decoder.BarcodeVariables.Where(b => b.Type == BarcodeVariableTypeEnum.InternalVariable && b.GS1 != null && b.GS1.Code.Equals(key.Key, StringComparison.InvariantCultureIgnoreCase))
                        .FirstOrDefault();
                    if (barcodeVariable != null)
                    {
                        barcodeVariable.Value = key.Value;
                    }
                    else
                    {
                        // A key with no matching internal variable is added as a new output
                        // variable named after the key, with PassToOutput set, so it appears in
                        // the results.
                        BarcodeVariable val = new BarcodeVariable();
                        val.Value = key.Value;
                        val.Name = key.Key;
                        val.Type = BarcodeVariableTypeEnum.Output;
                        val.PassToOutput = true;
                        decoder.BarcodeVariables.Add(val);
                    }
                }
            }

            SetBusinessObjectsVariablesValues(decoder, businessItem);

            // A deferred query, so each use below re-reads the Enabled and Calculated flags.
            var enabledRules = decoder.Rules?.Where(x => x.Enabled);

            if (enabledRules == null || !enabledRules.Any())
            {
                result.Results = new List<BarcodeVariable>();
                return result;
            }

            bool shouldStop = false;
            // Each pass runs the first enabled rule not yet marked Calculated. The loop ends once
            // every enabled rule is marked Calculated, or after a rule with
            // StopProcessingNextOnFailure reports a failure.
            while (enabledRules.Any(x => !x.Calculated) && !shouldStop)
            {
                var rule = enabledRules.FirstOrDefault(x => !x.Calculated);
                rule.Calculate(decoder.BarcodeVariables, enabledRules, result.Errors);
                if (rule.StopProcessingNextOnFailure && rule.FailureDuringCalculate)
                {
                    shouldStop = true;
                }
            }
            // Variables with a null value are left out even when marked for output.
            result.Results = decoder.BarcodeVariables.Where(x => x.PassToOutput && x.Value != null).ToList();
            CheckAndDisplayForcedErrorMsg(result.Results);
            return result;
        }

        private void CheckAndDisplayForcedErrorMsg(List<BarcodeVariable> results)
        {
            if (!results.Any()) return;
            // Matches output variables whose GS1 code equals the name of the ErrorMessage
            // identifier; the first one with a non-empty value aborts the calculation with its
            // text as the exception message.
            var forcedMsgErrorVariable = results.Where(x => x.GS1 != null && x.GS1.Code.Equals(CustomDecoderAdditionalIdentifiers.ErrorMessage.ToString()));
            foreach (var v in forcedMsgErrorVariable)
            {
                string message = v.Value?.ToString();
                if (!string.IsNullOrEmpty(message))
                {
                    throw new Exception(message);
                }
            }
        }

        private void SetBusinessObjectsVariablesValues(BarcodeDecoderHeader decoder, BusinessItem businessItem)
        {
            if (businessItem == null)
            {
                return;
            }

            var internalVariables = decoder.BarcodeVariables.Where(x => x.Type == BarcodeVariableTypeEnum.InternalVariable);
            if (!internalVariables.Any())
            {
                return;
            }

            foreach (var internalVariable in internalVariables)
            {
                // A name such as "#Quantity" is matched, ignoring case, against the header
                // property "Quantity". Trim removes every leading and trailing '#'.
                if (internalVariable.Name.StartsWith("#"))
                {
                    var propertyName = internalVariable.Name.Trim(new char[] { '#' });
                    var property = businessItem.Header.Where(x => x.Name.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (property != null)
                    {
                        // Uses the invariant culture, so a value of 1.5 is stored as "1.5"
                        // whatever the server culture.
                        internalVariable.Value = Convert.ToString(property.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// An empty Code means a new decoder. Only that path returns the code from Add, and an
        /// update returns null.
        /// </summary>
        public string Save(BarcodeDecoderHeader decoder)
        {
            string code = null;
            if (string.IsNullOrEmpty(decoder.Code))
            {
                code = _decoderRepository.Add(decoder);
            }
            else
            {
                _decoderRepository.Update(decoder);
            }
            return code;

        }

        public List<BarcodeDecoderHeader> GetAll()
        {
            return _decoderRepository.GetAll();

        }
        public void Delete(BarcodeDecoderHeader value)
        {
            _decoderRepository.Remove(value);
        }

        public BarcodeDecoderHeader GetDecoderHeader(string code)
        {
            return _decoderRepository.GetByCode(code);
        }

        /// <summary>
        /// Follows the same rule as Save: only a newly added assignment returns a code, and an
        /// update returns null.
        /// </summary>
        public string SaveAssignment(BarcodeDecoderAssignment assignment)
        {
            string code = null;
            if (string.IsNullOrEmpty(assignment.Code))
            {
                code = _decoderRepository.AddAssignment(assignment);
            }
            else
            {
                _decoderRepository.UpdateAssignment(assignment);
            }
            return code;
        }

        public List<BarcodeDecoderAssignment> GetAssignments(string transactionFilter, string wmsFormIdFilter)
        {
            return _decoderRepository.GetAssignments(transactionFilter, wmsFormIdFilter);
        }

        public void DeletAssignment(BarcodeDecoderAssignment assignment)
        {
            _decoderRepository.RemoveAssignment(assignment);
        }

        public CurrentDecoderPlaceholder GetCurrentDecoder(BusinessItem value, string wMSTransaction, string wMSFormId)
        {
            return _decoderRepository.GetCurrentDecoder(value, wMSTransaction, wMSFormId);
        }

        public BarcodeDecoderAssignment GetAssignmentByCode(string code)
        {
            return _decoderRepository.GetAssignmentByCode(code);
        }
    }
}
