// Stand-in for the fastJSON package, which is not served here: no member of it is called, so the
// namespace alone, for the controllers' `using fastJSON;`.
namespace fastJSON
{
}
