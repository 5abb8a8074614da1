/*
 * Registers overlay variable properties, including iXBRL entries, and builds overlay nodes for
 * every section name the model reports as mapped. CreateIxbrlOverlayElement resolves ids from a
 * block schema and passes a property dictionary to declareProperties. declareProperties records
 * that dictionary under one to three names, both in the field-property maps and through
 * AddTermProperties.
 */
using System.Collections.Generic;
using System.Windows;

namespace WpTextControlView
{
    public partial class WpTextControlOverlayViewModel
    {
        private void CreateIxbrlOverlayElement(int iNr, short getBlockSchema) // iXBRL stuff
        {
            int mapBlockItemId;
            int wfStepId;
            _model.GetTBlockAndWfStepAndMapItemIdFromBlockSchema(getBlockSchema, out mapBlockItemId, out wfStepId);

            // A negative template item id is treated as no mapping, and nothing is declared.
            if (mapBlockItemId >= 0)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>();
                // For iNr 3 this is "iXBRL~3", the same key declareProperties builds from IXBRLNr,
                // so both registrations there use one name.
                properties["MapVarName"] = "iXBRL~" + iNr.ToString();
                properties["IXBRL"] = "True";
                properties["IXBRLNr"] = iNr.ToString();
                properties["IXBRLwfStepId"] = wfStepId.ToString();
                properties["IXBRLTmpltItemId"] = mapBlockItemId.ToString();
                properties["IXBRLFormat"] = "False";

                // show the iXBRL values stored in the model
                declareProperties(properties, null);
            }
        }

        /// <summary>
        /// Requires the keys "MapVarName" and "IXBRL"; a missing key throws KeyNotFoundException.
        /// </summary>
        private void declareProperties(Dictionary<string, string> properties, TModelMappingFieldProperties mfp)
        {
            string varName = properties["MapVarName"];
            _mapFieldProperties[varName] = mfp;
            AddTermProperties(varName, properties);

            if (properties["IXBRL"] == "True")
            {
                string varIXBRLName = "iXBRL~" + properties["IXBRLNr"];
                _iXBRLFieldProperties[varIXBRLName] = mfp;

                // A copy is made so the dictionary already handed to AddTermProperties keeps its
                // own MapVarName.
                Dictionary<string, string> properties1 = new Dictionary<string, string>();
                foreach (var pair in properties)
                {
                    properties1[pair.Key] = pair.Value;
                }

                properties1["MapVarName"] = varIXBRLName;
                AddTermProperties(varIXBRLName, properties1);


                // An optional, non-empty original name is registered as a third entry with its own
                // copy.
                if (properties.ContainsKey("MapVarOrigName") && properties["MapVarOrigName"] != "")
                {
                    string origName = properties["MapVarOrigName"];
                    _mapFieldProperties[origName] = mfp;

                    Dictionary<string, string> properties2 = new Dictionary<string, string>();
                    foreach (var pair in properties)
                    {
                        properties2[pair.Key] = pair.Value;
                    }

                    properties2["MapVarName"] = origName;
                    AddTermProperties(origName, properties2);
                }

            }

        }
        private void InitiateMappingLanguageInfo()
        {
            // iXBRL data is cleared first, even when no nodes are rebuilt below.
            _model.ClearIXBRLData();
            if (this.IsMappingModel && _textControlUserControl != null)
            {
                foreach (string str in _model.EnumerateSectionNameWithMapping())
                {
                    //create a variable node for each properties with an own guid name
                    PerformCreateOverlayVariableNodeFromModel(_model, str);
                }
            }
        }
    }
}
