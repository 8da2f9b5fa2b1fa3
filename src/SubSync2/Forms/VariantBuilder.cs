using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// Builds the shop's variable products from the ERP's products. Variants of one product share
    /// its model; the parent takes the model as its symbol and the common part of the variants'
    /// names as its name, and each variant is told apart by its attributes.
    /// </summary>
    public static class VariantBuilder
    {
        /// <summary>
        /// One row for all the variants of a model, carrying their ids in variant_ids; rows that
        /// are not variants, or have no model, stay as they are.
        /// </summary>
        public static List<ProductListItem> GroupVariants(List<ProductListItem> items)
        {
            List<ProductListItem> result = new List<ProductListItem>();
            foreach (var group in items.GroupBy(i => i.is_variant && !string.IsNullOrWhiteSpace(i.model) ? i.model : null))
            {
                if (group.Key == null)
                {
                    result.AddRange(group);
                    continue;
                }
                ProductListItem first = group.First();
                result.Add(new ProductListItem
                {
                    id = first.id,
                    symbol = group.Key,
                    model = group.Key,
                    name = CommonName(group.Select(i => i.name), group.Key),
                    is_variant = true,
                    is_pack = first.is_pack,
                    is_checked = group.Any(i => i.is_checked),
                    changes_mask = group.Aggregate(0L, (mask, i) => mask | i.changes_mask),
                    variant_ids = group.Select(i => i.id).ToList()
                });
            }
            return result;
        }

        /// <summary>
        /// One variable product for each model among the products, with the products as its
        /// variants. What stops a product from going out is reported in errors: a product without
        /// a model, and with checkAttributes a variant without attributes or with the same
        /// attributes as another variant of its model.
        /// </summary>
        public static List<VariableProduct> BuildVariableProducts(IEnumerable<Product> products, out List<string> errors, bool checkAttributes)
        {
            errors = new List<string>();
            List<VariableProduct> result = new List<VariableProduct>();
            foreach (Product product in products.Where(p => string.IsNullOrWhiteSpace(p.model)))
            {
                errors.Add($"Towar {product.symbol} nie ma określonego modelu.");
            }
            foreach (var group in products.Where(p => !string.IsNullOrWhiteSpace(p.model)).GroupBy(p => p.model))
            {
                if (checkAttributes)
                {
                    foreach (Product variant in group.Where(p => p.attributes == null || !p.attributes.Any()))
                    {
                        errors.Add($"Wariant {variant.symbol} modelu {group.Key} nie ma atrybutów.");
                    }
                    foreach (var same in group.Where(p => p.attributes != null && p.attributes.Any()).GroupBy(AttributesKey).Where(g => g.Count() > 1))
                    {
                        errors.Add($"Warianty {string.Join(", ", same.Select(p => p.symbol))} modelu {group.Key} mają te same atrybuty.");
                    }
                }
                Product parent = BuildParentProduct(group, true);
                VariableProduct variable = new VariableProduct();
                foreach (var property in typeof(Product).GetProperties().Where(p => p.CanRead && p.CanWrite))
                {
                    property.SetValue(variable, property.GetValue(parent));
                }
                variable.name = BuildParentName(group);
                variable.variants = group.ToList();
                result.Add(variable);
            }
            return result;
        }

        /// <summary>
        /// The parent of the variants: the first variant's data under the model as symbol, without
        /// an id of its own, enabled when any variant is; with sumQuantity its stock is the sum of
        /// the variants' stock.
        /// </summary>
        public static Product BuildParentProduct(IEnumerable<Product> variants, bool sumQuantity)
        {
            Product first = variants.First();
            Product parent = new Product();
            foreach (var property in typeof(Product).GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                property.SetValue(parent, property.GetValue(first));
            }
            parent.id = null;
            parent.local_id = null;
            parent.symbol = first.model;
            parent.ean = null;
            parent.extra_eans = new List<string>();
            parent.is_variant = false;
            parent.enabled = variants.Any(v => v.enabled);
            parent.quantity = sumQuantity ? variants.Sum(v => v.quantity ?? 0) : (decimal?)null;
            return parent;
        }

        /// <summary>
        /// The words the variants' names start with in common ("Koszulka polo" for "Koszulka polo
        /// S" and "Koszulka polo M"); the model when they share none.
        /// </summary>
        public static string BuildParentName(IEnumerable<Product> variants)
        {
            return CommonName(variants.Select(v => v.name), variants.First().model);
        }

        private static string CommonName(IEnumerable<string> names, string fallback)
        {
            List<string[]> words = names.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            if (!words.Any())
            {
                return fallback;
            }
            int count = words.Min(w => w.Length);
            int common = 0;
            while (common < count && words.All(w => string.Equals(w[common], words[0][common], StringComparison.CurrentCultureIgnoreCase)))
            {
                common++;
            }
            // A single name is its own common part.
            if (words.Count == 1)
            {
                common = words[0].Length;
            }
            return common == 0 ? fallback : string.Join(" ", words[0].Take(common));
        }

        private static string AttributesKey(Product product)
        {
            return string.Join("|", product.attributes.OrderBy(a => a.id).Select(a => a.id + "=" + a.name));
        }
    }
}
