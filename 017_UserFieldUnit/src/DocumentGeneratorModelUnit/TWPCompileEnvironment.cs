/*
 * Defines a byte-sized enum with two compile environments, valued zero and one.
 */
namespace DocumentGeneratorModelUnit {
    public enum TWPCompileEnvironment : byte {
        ceJava, ceNetCppCli
    }
} // namespace DocumentGeneratorModelUnit
