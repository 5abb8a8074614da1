/*
 * Stores a template's name, given at construction and read or replaced through a virtual property.
 */
namespace Cyvevia.Engines.ReportCompiler.AjReport {
	public class AjBaseTemplate {
    	private string name;
    	public virtual string Name {
        	get { return this.name;  }
        	set { this.name = value; }
		}

        public AjBaseTemplate(string name) {
        	this.name = name;
       	}
	}
}
