public enum ProductId { VIP, NO_ADS, X2, X4, X8 }
