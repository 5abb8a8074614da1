using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A command to the engine (or its answer): the command number, the engine path it is about
    /// and its parameters. FAIL is the answer of a command that could not be run.
    /// </summary>
    public class BArg
    {
        public const string fieldPrefix = "f";
        public const string pagePrefix = "sid";

        public static readonly BArg FAIL = new BArg((DomKnow)null, -1);

        public int command;
        public int root = -1;
        public int form = -1;
        public int attr = -1;
        public int inst = -1;
        public int row = -1;
        public string Package;
        public int CallerId;
        public BParam[] params_Renamed;
        private readonly DomKnow engine;

        public BArg(DomKnow engine, int command)
        {
            this.engine = engine;
            this.command = command;
            if (engine != null)
                Package = engine.Package;
        }

        /// <summary>An argument for the engine of a package, as the host builds it.</summary>
        public BArg(string package, int command)
        {
            this.command = command;
            Package = package;
        }

        public BArg(DomKnow engine, int command, Meta meta)
            : this(engine, command, meta.Root, meta.Form, meta.Attr, meta.Inst, meta.Row, null)
        {
        }

        public BArg(DomKnow engine, int command, int root, int form, int attr, int inst, int row, BParam[] parameters)
            : this(engine, command)
        {
            this.root = root;
            this.form = form;
            this.attr = attr;
            this.inst = inst;
            this.row = row;
            params_Renamed = parameters;
        }

        public Meta getMeta()
        {
            return new Meta(root, form, attr, inst, row);
        }

        public int paramLength()
        {
            return params_Renamed == null ? 0 : params_Renamed.Length;
        }

        public static int getCount(BArg arg)
        {
            return arg.paramLength();
        }

        public void appendParam(BParam param)
        {
            BParam[] list = new BParam[paramLength() + 1];
            if (params_Renamed != null)
                Array.Copy(params_Renamed, list, params_Renamed.Length);
            list[list.Length - 1] = param;
            params_Renamed = list;
        }

        public void appendParam(Value value, bool locked, Type type)
        {
            appendParam(new BParam(engine, value, locked, type));
        }
    }
}
