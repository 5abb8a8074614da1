// The subset of this part that the start builds names these namespaces in its usings; their classes come in
// with the rest of the part. Drop this file once the whole part is built.
namespace ZALRIZA.AppBase.Model { }
namespace ZALRIZA.AppBase.Model.WandH { }
