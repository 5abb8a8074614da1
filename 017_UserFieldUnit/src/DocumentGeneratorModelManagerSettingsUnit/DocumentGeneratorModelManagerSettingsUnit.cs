/*
 * Declares callback signatures that take a document generator model and return a bool; two of them
 * also take a node.
 */
using System;

namespace DocumentGeneratorModelManagerSettingsUnit {
    using TNode = System.Object;
    using TDocumentGeneratorModel = DocumentGeneratorModelUnit.TDocumentGeneratorModel;

    /// <summary>
    /// TNode is an alias for object, so a node of any type fits.
    /// </summary>
    public delegate bool TOnCanShowDocument(TDocumentGeneratorModel aModel, TNode Node);

    public delegate bool TOnIsConnectedToMultipleWpModels(TDocumentGeneratorModel aModel);

    public delegate bool TOnShowDocument(TDocumentGeneratorModel aModel, TNode Node);
} // namespace DocumentGeneratorModelManagerSettingsUnit
