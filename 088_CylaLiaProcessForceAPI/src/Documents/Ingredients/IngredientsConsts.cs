/*
 * Holds the string keys for the child collections of ingredient documents, such as the keys that
 * index a document's Childs dictionary.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    class IngredientsConsts
    {
        internal const string IngredientAllergens = "mtxAlg";
        internal const string IngredientDailyValueIngredients = "mtxIdg";
        internal const string IngredientTemplateIngredients = "mtxIgd";
        internal const string IngredientTemplateNutrients = "mtxNut";
        internal const string IngredientClassifications = "mtxClass";
        internal const string IngredientCertificates = "mtxCerts";
        internal const string IngredientSpecifications = "mtxSpec";


        /// <summary>
        /// The second group repeats most values from the first, so Ingredients and
        /// IngredientTemplateIngredients both resolve to "mtxIgd", while Certificates is "mtxCert"
        /// and IngredientCertificates is "mtxCerts".
        /// </summary>
        internal const string Ingredients = "mtxIgd";
        internal const string Allergens = "mtxAlg";
        internal const string Certificates = "mtxCert";
        internal const string Nutrients = "mtxNut";
        internal const string Clasifications = "mtxClass";
        internal const string Specifications = "mtxSpec";

    }
}
