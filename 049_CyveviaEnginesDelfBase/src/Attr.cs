namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>An attribute (tag 6) of a form: holds one typed, lockable value per instance and endless row.</summary>
    public class Attr : Section
    {
        public const int TagAttr = 6;

        public Type type;

        public Attr(string name, Type type)
        {
            this.name = name;
            this.type = type;
            tag = TagAttr;
        }

        public override BArg execCmd(BArg arg, object env)
        {
            switch (arg.command)
            {
                case CmdGetType:
                    BArg result = new BArg(null, arg.command, arg.getMeta());
                    result.appendParam(new BParam(arg.Package, arg.getMeta(), type, null, false));
                    return result;
                case CmdGetData:
                    cmDCBGetData2(arg);
                    return arg;
                case CmdSetData:
                    if (arg.paramLength() == 0)
                        return BArg.FAIL;
                    setValue(env, arg.params_Renamed[0].value_Renamed, arg.params_Renamed[0].locked == 1);
                    return arg;
                default:
                    return BArg.FAIL;
            }
        }

        /// <summary>Appends the value and lock held at the argument's root, instance and row.</summary>
        public void cmDCBGetData2(BArg arg)
        {
            Value value;
            bool locked;
            owner.getValue(arg.root, arg.inst, nodeNo, arg.row, out value, out locked);
            arg.appendParam(new BParam(arg.Package, arg.getMeta(), type, value, locked));
        }

        /// <summary>Sets the value at the environment's (a Meta) root, instance and row.</summary>
        public void setValue(object env, Value value, bool locked)
        {
            Meta meta = (Meta)env;
            if (!owner.hasInstance(meta.Root, meta.Inst))
                throw new UndoException("No instance " + meta.Inst + " of form " + owner.name + " in root " + meta.Root);
            owner.setValue(meta.Root, meta.Inst, nodeNo, meta.Row, value, locked);
        }
    }
}
