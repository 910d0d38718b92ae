namespace Zalvodor.Contracts
{
    /// <summary>
    /// The container key of the product and licence data; callers cast what they get to the class.
    /// </summary>
    public interface IProductData
    {
    }
}
