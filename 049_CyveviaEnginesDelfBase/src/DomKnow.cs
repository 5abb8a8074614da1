using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// The engine: its forms (subNode), the instances created of them per root and their values,
    /// reached by binary path (Meta) or string path ("root form inst …").
    /// </summary>
    public class DomKnow : Section
    {
        public string Package;
        public Section[] subNode = new Section[0];
        public int timestamp;
        /// <summary>Set while values are loaded; evaluation waits and wakeup runs after.</summary>
        public bool evalStopped;
        public IRunnable wakeup;
        /// <summary>The host's answer to conversion questions (302 form/page, 317 attribute, 405 version).</summary>
        public Callback.BCallback conversionCallback;

        public DomKnow(string package)
        {
            Package = package;
        }

        public int addForm(Form form)
        {
            form.nodeNo = subNode.Length;
            Array.Resize(ref subNode, subNode.Length + 1);
            subNode[form.nodeNo] = form;
            return form.nodeNo;
        }

        public int getFormIndex(string formName)
        {
            for (int i = 0; i < subNode.Length; i++)
                if (subNode[i].name == formName)
                    return i;
            return -1;
        }

        /// <summary>Creates an instance of the form in the root; FAIL when the form is unknown or the number taken or out of range.</summary>
        public BArg createForm(int root, string formName, int inst)
        {
            int formIndex = getFormIndex(formName);
            if (formIndex < 0 || !((Form)subNode[formIndex]).createInstance(root, inst))
                return BArg.FAIL;
            timestamp++;
            return new BArg(this, 0, root, formIndex, -1, inst, -1, null);
        }

        /// <summary>Asks the host; null when there is no host answer.</summary>
        public BArg ConvCallback(BArg arg)
        {
            return conversionCallback != null ? conversionCallback(arg) : null;
        }

        public SectionEnv findSection(Meta meta)
        {
            if (meta.Form < 0)
                return new SectionEnv(this, meta);
            if (meta.Form >= subNode.Length)
                return null;
            Form form = (Form)subNode[meta.Form];
            if (meta.Inst >= 0 && !form.hasInstance(meta.Root, meta.Inst))
                return null;
            if (meta.Attr < 0)
                return new SectionEnv(form, meta);
            if (meta.Attr >= form.node.Length)
                return null;
            return new SectionEnv(form.node[meta.Attr], meta);
        }

        /// <summary>The section of a string path; null when the path names no node of an existing instance.</summary>
        public SectionEnv findPath(string strPath)
        {
            Path path;
            try
            {
                path = new Path(this, strPath);
            }
            catch (Exception)
            {
                return null;
            }
            if (path.Attr < 0)
                return null;
            return findSection(path.meta());
        }

        public string GetPathByMeta(Meta meta)
        {
            string path = meta.Root.ToString();
            if (meta.Form < 0)
                return path;
            Form form = (Form)subNode[meta.Form];
            path += " " + form.name;
            if (meta.Inst < 0)
                return path;
            path += " " + meta.Inst;
            if (meta.Attr < 0)
                return path;
            return path + " " + form.relativePath(meta.Attr, meta.Row);
        }

        public override BArg execCmd(BArg arg, object env)
        {
            if (arg.command != CmdListChildren)
                return BArg.FAIL;
            BArg result = new BArg(this, arg.command, arg.getMeta());
            for (int f = 0; f < subNode.Length; f++)
                if (((Form)subNode[f]).hasInstances(arg.root))
                    result.appendParam(new BParam(Package, new Meta(arg.root, f, -1, -1, -1, Form.TagForm), null, null, false));
            return result;
        }
    }
}
